/*
 * Shows the end-of-game results screen for 2-, 3- and 4-player matches, driven by flags and ranks
 * kept in the static GlobalValue class. Every frame, Update calls Win, which checks the
 * player-count mode and, once enough finishers are recorded, activates that mode's panel. It fills
 * that panel's name texts and piece images from each colour's rank and the names saved in
 * PlayerPrefs. Update then spawns a rocket and plays the win sound, but only while a panel is
 * active and GlobalValue.stopRocket is true. It clears that flag, so the celebration runs once per
 * time the flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class WinManager : MonoBehaviour
{
    /// <summary>
    /// Panels and piece images, grouped by the player-count suffix _2, _3 or _4. Each pieceImg must
    /// carry an Image component, since Win fetches one from it to swap its sprite.
    /// </summary>
    public GameObject winPanel_2, winPanel_3, winPanel_4,
    pieceImg1_2, pieceImg2_2,
    pieceImg1_3, pieceImg2_3, pieceImg3_3,
    pieceImg1_4, pieceImg2_4, pieceImg3_4, pieceImg4_4;

    /// <summary>
    /// Name slots on the results panels: the numbered win texts take ranks 1, 2 and 3 in order, and
    /// the lose text takes the last place.
    /// </summary>
    public Text win_player_name1_2, lose_player_name_2,
    win_player_name1_3, win_player_name2_3, lose_player_name_3,
    win_player_name1_4, win_player_name2_4, win_player_name3_4, lose_player_name_4;

    /// <summary>
    /// Piece sprites put into the image slots, so each rank shows the colour that earned it.
    /// </summary>
    public Sprite Blue, Red, Green, Yellow;

    /// <summary>
    /// Object cloned by Instantiate when the celebration plays; each clone is placed at (0, -16, 0)
    /// tilted -45 degrees about the x axis.
    /// </summary>
    public GameObject Rocket;
    /// <summary>
    /// Played once per celebration, alongside the rocket.
    /// </summary>
    public AudioSource win;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Win runs before the rocket check, so a panel it activates this frame already counts as
        // active in the test below. The rocket and sound then start on the same frame the results
        // appear.
        Win();

        // Any one active panel is enough. GlobalValue.stopRocket is the one-shot gate, so the
        // rocket only fires while it is true.
        if ((winPanel_2.activeSelf && GlobalValue.stopRocket) || (winPanel_3.activeSelf && GlobalValue.stopRocket) || (winPanel_4.activeSelf && GlobalValue.stopRocket))
        {
            // A new rocket is cloned on every pass through this block, so the gate below is what
            // keeps it to one per time the flag is set.
            Instantiate(Rocket, new Vector3(0, -16, 0), Quaternion.Euler(-45, 0, 0));
            win.Play();
            // Clearing the shared flag stops the next frame from spawning another rocket while the
            // panel stays open.
            GlobalValue.stopRocket = false;
        }
    }

    /// <summary>
    /// In a 3-player game "name1" to "name3" belong to players 1 to 3, whatever colour each chose:
    /// the name shown for a colour (1 blue, 2 red, 3 green, 4 yellow) is its player's.
    /// </summary>
    string Name3(int color)
    {
        // Returns the first player whose saved colour matches. For example, with Player1Color 3
        // and Player2Color 1, Name3(1) checks p = 1 (3, no), then p = 2 (match), and returns
        // "name2". If two players saved the same colour, the lower player number wins.
        for (int p = 1; p <= 3; p++)
        {
            if (PlayerPrefs.GetInt("Player" + p + "Color") == color)
                return PlayerPrefs.GetString("name" + p);
        }
        // Reached when none of the three players saved this colour. A missing key reads as 0,
        // which never equals a colour 1 to 4.
        return "";
    }

    /// <summary>
    /// Called every frame, so once a result is decided the same texts and sprites are written again
    /// each frame. Nothing resets the panels here.
    /// </summary>
    void Win()
    {
        //2 PLAYERS
        if (GlobalValue.For2Player)
        {
            //BR
            if (GlobalValue.BR_Value)
            {
                // Blue is tested before red, so if both win values were 1, blue would be shown as
                // the winner. In this mode only the value 1 counts; any other value leaves the
                // panel hidden.
                if (GlobalValue.blue_win == 1)
                {
                    winPanel_2.SetActive(true);
                    win_player_name1_2.text = PlayerPrefs.GetString("name1");
                    lose_player_name_2.text = PlayerPrefs.GetString("name2");
                    pieceImg1_2.GetComponent<Image>().sprite = Blue;
                    pieceImg2_2.GetComponent<Image>().sprite = Red;

                    // Both turn flags of the pair are cleared, so neither colour is left marked as
                    // having the turn once the match is decided.
                    GlobalValue.BlueTurn = false;
                    GlobalValue.RedTurn = false;
                }
                else if (GlobalValue.red_win == 1)
                {
                    winPanel_2.SetActive(true);
                    win_player_name1_2.text = PlayerPrefs.GetString("name2");
                    lose_player_name_2.text = PlayerPrefs.GetString("name1");
                    pieceImg1_2.GetComponent<Image>().sprite = Red;
                    pieceImg2_2.GetComponent<Image>().sprite = Blue;

                    GlobalValue.BlueTurn = false;
                    GlobalValue.RedTurn = false;
                }
            }
            //GY
            else if (GlobalValue.GY_Value)
            {
                // The green–yellow pairing uses the saved names "name3" and "name4", while
                // blue–red uses "name1" and "name2". Green is checked first, as blue is above.
                if (GlobalValue.green_win == 1)
                {
                    winPanel_2.SetActive(true);
                    win_player_name1_2.text = PlayerPrefs.GetString("name3");
                    lose_player_name_2.text = PlayerPrefs.GetString("name4");
                    pieceImg1_2.GetComponent<Image>().sprite = Green;
                    pieceImg2_2.GetComponent<Image>().sprite = Yellow;

                    GlobalValue.GreenTurn = false;
                    GlobalValue.YellowTurn = false;
                }
                else if (GlobalValue.yellow_win == 1)
                {
                    winPanel_2.SetActive(true);
                    win_player_name1_2.text = PlayerPrefs.GetString("name4");
                    lose_player_name_2.text = PlayerPrefs.GetString("name3");
                    pieceImg1_2.GetComponent<Image>().sprite = Yellow;
                    pieceImg2_2.GetComponent<Image>().sprite = Green;

                    GlobalValue.GreenTurn = false;
                    GlobalValue.YellowTurn = false;
                }
            }
        }
        //3 PLAYERS
        else if (GlobalValue.For3Player)
        {
            // The panel opens only after both first and second place are recorded. In three-player
            // play the remaining colour is then last by elimination.
            if (GlobalValue.Winner1st && GlobalValue.Winner2nd)
            {
                winPanel_3.SetActive(true);

                // Only colours flagged as selected are placed. Rank 1 goes to the first slot, rank
                // 2 to the second, and rank 3 to the losing slot.
                if (GlobalValue.blueSelected_name)
                {
                    if (GlobalValue.blue_win == 1)
                    {
                        win_player_name1_3.text = Name3(1);
                        pieceImg1_3.GetComponent<Image>().sprite = Blue;


                    }
                    else if (GlobalValue.blue_win == 2)
                    {
                        win_player_name2_3.text = Name3(1);
                        pieceImg2_3.GetComponent<Image>().sprite = Blue;
                    }
                    else if (GlobalValue.blue_win == 3)
                    {
                        lose_player_name_3.text = Name3(1);
                        pieceImg3_3.GetComponent<Image>().sprite = Blue;
                    }
                    else
                    {
                        // Any rank other than 1, 2 or 3, including 0, also lands in the losing
                        // slot. A selected colour without a recorded finish is therefore shown as
                        // the loser.
                        lose_player_name_3.text = Name3(1);
                        pieceImg3_3.GetComponent<Image>().sprite = Blue;
                    }
                }

                if (GlobalValue.redSelected_name)
                {
                    if (GlobalValue.red_win == 1)
                    {
                        win_player_name1_3.text = Name3(2);
                        pieceImg1_3.GetComponent<Image>().sprite = Red;
                    }
                    else if (GlobalValue.red_win == 2)
                    {
                        win_player_name2_3.text = Name3(2);
                        pieceImg2_3.GetComponent<Image>().sprite = Red;
                    }
                    else if (GlobalValue.red_win == 3)
                    {
                        lose_player_name_3.text = Name3(2);
                        pieceImg3_3.GetComponent<Image>().sprite = Red;
                    }
                    else
                    {
                        lose_player_name_3.text = Name3(2);
                        pieceImg3_3.GetComponent<Image>().sprite = Red;
                    }
                }

                if (GlobalValue.greenSelected_name)
                {
                    if (GlobalValue.green_win == 1)
                    {
                        win_player_name1_3.text = Name3(3);
                        pieceImg1_3.GetComponent<Image>().sprite = Green;
                    }
                    else if (GlobalValue.green_win == 2)
                    {
                        win_player_name2_3.text = Name3(3);
                        pieceImg2_3.GetComponent<Image>().sprite = Green;
                    }
                    else if (GlobalValue.green_win == 3)
                    {
                        lose_player_name_3.text = Name3(3);
                        pieceImg3_3.GetComponent<Image>().sprite = Green;
                    }
                    else
                    {
                        lose_player_name_3.text = Name3(3);
                        pieceImg3_3.GetComponent<Image>().sprite = Green;
                    }
                }

                // Colours are handled in the order blue, red, green, yellow, and each writes its
                // own slot. If two colours held the same rank, the later one's name and sprite
                // overwrite the earlier one's.
                if (GlobalValue.yellowSelected_name)
                {
                    if (GlobalValue.yellow_win == 1)
                    {
                        win_player_name1_3.text = Name3(4);
                        pieceImg1_3.GetComponent<Image>().sprite = Yellow;
                    }
                    else if (GlobalValue.yellow_win == 2)
                    {
                        win_player_name2_3.text = Name3(4);
                        pieceImg2_3.GetComponent<Image>().sprite = Yellow;
                    }
                    else if (GlobalValue.yellow_win == 3)
                    {
                        lose_player_name_3.text = Name3(4);
                        pieceImg3_3.GetComponent<Image>().sprite = Yellow;
                    }
                    else
                    {
                        lose_player_name_3.text = Name3(4);
                        pieceImg3_3.GetComponent<Image>().sprite = Yellow;
                    }
                }
            }
        }

        //FOR 4 PLAYERS
        else if (GlobalValue.For4Player)
        {
            // All three winner flags must be set before the four-player panel opens, so the last
            // place is known by elimination.
            if (GlobalValue.Winner1st && GlobalValue.Winner2nd && GlobalValue.Winner3rd)
            {
                winPanel_4.SetActive(true);

                // Unlike the three-player case, names here are fixed per colour: blue reads
                // "name1", red "name2", green "name3" and yellow "name4", with no colour lookup.
                if (GlobalValue.blueSelected_name)
                {
                    if (GlobalValue.blue_win == 1)
                    {
                        win_player_name1_4.text = PlayerPrefs.GetString("name1");
                        pieceImg1_4.GetComponent<Image>().sprite = Blue;
                    }
                    else if (GlobalValue.blue_win == 2)
                    {
                        win_player_name2_4.text = PlayerPrefs.GetString("name1");
                        pieceImg2_4.GetComponent<Image>().sprite = Blue;
                    }
                    else if (GlobalValue.blue_win == 3)
                    {
                        win_player_name3_4.text = PlayerPrefs.GetString("name1");
                        pieceImg3_4.GetComponent<Image>().sprite = Blue;
                    }
                    else if (GlobalValue.blue_win == 4)
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name1");
                        pieceImg4_4.GetComponent<Image>().sprite = Blue;
                    }
                    else
                    {
                        // Ranks outside 1 to 4 fall back to the losing slot, the same as rank 4.
                        lose_player_name_4.text = PlayerPrefs.GetString("name1");
                        pieceImg4_4.GetComponent<Image>().sprite = Blue;
                    }
                }

                if (GlobalValue.redSelected_name)
                {
                    if (GlobalValue.red_win == 1)
                    {
                        win_player_name1_4.text = PlayerPrefs.GetString("name2");
                        pieceImg1_4.GetComponent<Image>().sprite = Red;
                    }
                    else if (GlobalValue.red_win == 2)
                    {
                        win_player_name2_4.text = PlayerPrefs.GetString("name2");
                        pieceImg2_4.GetComponent<Image>().sprite = Red;
                    }
                    else if (GlobalValue.red_win == 3)
                    {
                        win_player_name3_4.text = PlayerPrefs.GetString("name2");
                        pieceImg3_4.GetComponent<Image>().sprite = Red;
                    }
                    else if (GlobalValue.red_win == 4)
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name2");
                        pieceImg4_4.GetComponent<Image>().sprite = Red;
                    }
                    else
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name2");
                        pieceImg4_4.GetComponent<Image>().sprite = Red;
                    }
                }

                if (GlobalValue.greenSelected_name)
                {
                    if (GlobalValue.green_win == 1)
                    {
                        win_player_name1_4.text = PlayerPrefs.GetString("name3");
                        pieceImg1_4.GetComponent<Image>().sprite = Green;
                    }
                    else if (GlobalValue.green_win == 2)
                    {
                        win_player_name2_4.text = PlayerPrefs.GetString("name3");
                        pieceImg2_4.GetComponent<Image>().sprite = Green;
                    }
                    else if (GlobalValue.green_win == 3)
                    {
                        win_player_name3_4.text = PlayerPrefs.GetString("name3");
                        pieceImg3_4.GetComponent<Image>().sprite = Green;
                    }
                    else if (GlobalValue.green_win == 4)
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name3");
                        pieceImg4_4.GetComponent<Image>().sprite = Green;
                    }
                    else
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name3");
                        pieceImg4_4.GetComponent<Image>().sprite = Green;
                    }
                }

                // Yellow is placed last, so on a shared rank its entries are the ones left
                // showing.
                if (GlobalValue.yellowSelected_name)
                {
                    if (GlobalValue.yellow_win == 1)
                    {
                        win_player_name1_4.text = PlayerPrefs.GetString("name4");
                        pieceImg1_4.GetComponent<Image>().sprite = Yellow;
                    }
                    else if (GlobalValue.yellow_win == 2)
                    {
                        win_player_name2_4.text = PlayerPrefs.GetString("name4");
                        pieceImg2_4.GetComponent<Image>().sprite = Yellow;
                    }
                    else if (GlobalValue.yellow_win == 3)
                    {
                        win_player_name3_4.text = PlayerPrefs.GetString("name4");
                        pieceImg3_4.GetComponent<Image>().sprite = Yellow;
                    }
                    else if (GlobalValue.yellow_win == 4)
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name4");
                        pieceImg4_4.GetComponent<Image>().sprite = Yellow;
                    }
                    else
                    {
                        lose_player_name_4.text = PlayerPrefs.GetString("name4");
                        pieceImg4_4.GetComponent<Image>().sprite = Yellow;
                    }
                }
            }
        }
    }
}
