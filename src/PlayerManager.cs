/*
 * Each frame, this reads the player count saved in PlayerPrefs and, while GlobalValue.checkClick
 * is true, shows the name labels, pieces and dice for the colors in play and raises the matching
 * GlobalValue flags. Color codes 1 to 4 map to the blue, red, green and yellow labels in that
 * order, and to ColorPiece and ColorDice indexes 0 to 3. State is shared with the rest of the game
 * only through PlayerPrefs keys and GlobalValue members. Independently of the setup, pressing
 * Escape removes a dice object and opens the quit panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// The three color fields hold codes 1 to 4 from PlayerPrefs. A missing key reads as 0, which
    /// matches no branch, so that player gets no label, piece or dice.
    /// </summary>
    private int player_no,player1Color,player2Color,player3Color,player4Color;
    public Text Player1BText, Player2RText, Player3GText, Player4YText;
    /// <summary>
    /// Both arrays must hold at least four entries, because the four-player loop touches indexes 0
    /// to 3. Index order must follow the color codes, with code 1 at index 0.
    /// </summary>
    public GameObject[] ColorPiece;
    public GameObject[] ColorDice;
    public GameObject QuitPanel;
    public GameObject LocalMultiPlayerPanel;
    public GameObject leftB,rightR,leftY,rightG;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is reread every frame, so a changed preference takes effect on the next frame. A
        // value other than 2, 3 or 4 skips all setup below.
        player_no = PlayerPrefs.GetInt("MultiPlayerSelection");
        // Nothing here clears checkClick, so the whole setup repeats every frame while it stays
        // true.
        if (GlobalValue.checkClick) {
            // BR_Value is tested first, so if both pair flags are true the blue and red pair wins.
            // If neither is true, nothing is shown and For2Player is left unchanged.
            if (player_no == 2) {
                if (GlobalValue.BR_Value) {
                    GlobalValue.For2Player = true;
                    Player1BText.text = PlayerPrefs.GetString("name1");
                    Player2RText.text = PlayerPrefs.GetString("name2");
                    Player1BText.gameObject.SetActive(true);
                    Player2RText.gameObject.SetActive(true);
                    // Indexes 0 and 1 are the blue and red sets; the next loop hides green and
                    // yellow so that only the chosen pair can appear.
                    for (int i = 0; i < 2; i++) {
                            ColorPiece[i].SetActive(true);
                            ColorDice[i].SetActive(true);
                    }
                    for (int i = 2; i < 4; i++) {
                            ColorPiece[i].SetActive(false);
                            ColorDice[i].SetActive(false);
                    }
                } 
                else if (GlobalValue.GY_Value) {
                    // Green and yellow use the name3 and name4 keys, not name1 and name2, so
                    // two-player names depend on which pair was picked.
                    GlobalValue.For2Player = true;
                    Player3GText.text = PlayerPrefs.GetString("name3");
                    Player4YText.text = PlayerPrefs.GetString("name4");
                    Player3GText.gameObject.SetActive(true);
                    Player4YText.gameObject.SetActive(true);
                    for (int i = 0; i < 2; i++) {
                            ColorPiece[i].SetActive(false);
                            ColorDice[i].SetActive(false);
                    }
                    for (int i = 2; i < 4; i++) {
                            ColorPiece[i].SetActive(true);
                            ColorDice[i].SetActive(true);
                    }
                }
            } else if (player_no == 3) {
                // In three-player mode each player's stored color code decides which label carries
                // that player's name.
                GlobalValue.For3Player = true;
                player1Color = PlayerPrefs.GetInt("Player1Color");
                player2Color = PlayerPrefs.GetInt("Player2Color");
                player3Color = PlayerPrefs.GetInt("Player3Color");
                // For code 1, the blue label shows the first player's name. blueSelected is raised
                // only while none of the four centerHomeB flags is true, but blueSelected_name is
                // raised either way.
                if (player1Color==1) {
                    Player1BText.text = PlayerPrefs.GetString("name1");
                    Player1BText.gameObject.SetActive(true);
                     if (!GlobalValue.centerHomeB1 && !GlobalValue.centerHomeB2 && !GlobalValue.centerHomeB3 && !GlobalValue.centerHomeB4) {
                        GlobalValue.blueSelected = true;
                     }
                     GlobalValue.blueSelected_name = true;
                 } else if (player1Color==2) {
                    Player2RText.text = PlayerPrefs.GetString("name1");
                    Player2RText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeR1 && !GlobalValue.centerHomeR2 && !GlobalValue.centerHomeR3 && !GlobalValue.centerHomeR4) {
                        GlobalValue.redSelected = true;
                     }
                     GlobalValue.redSelected_name = true;
                 } else if (player1Color==3) {
                    Player3GText.text = PlayerPrefs.GetString("name1");
                    Player3GText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeG1 && !GlobalValue.centerHomeG2 && !GlobalValue.centerHomeG3 && !GlobalValue.centerHomeG4) {
                        GlobalValue.greenSelected = true;
                     } 
                     GlobalValue.greenSelected_name = true;
                 } else if (player1Color==4) {
                    Player4YText.text = PlayerPrefs.GetString("name1");
                    Player4YText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeY1 && !GlobalValue.centerHomeY2 && !GlobalValue.centerHomeY3 && !GlobalValue.centerHomeY4) {
                        GlobalValue.yellowSelected = true;
                    }
                    GlobalValue.yellowSelected_name = true;
                }

                // The same mapping applies to the second player. If two players share a code, the
                // later block overwrites the label text; for example, player1Color = 2 and
                // player2Color = 2 leave Player2RText showing name2.
                if (player2Color == 1) {
                    Player1BText.text = PlayerPrefs.GetString("name2");
                    Player1BText.gameObject.SetActive(true);
                     if (!GlobalValue.centerHomeB1 && !GlobalValue.centerHomeB2 && !GlobalValue.centerHomeB3 && !GlobalValue.centerHomeB4) {
                        GlobalValue.blueSelected = true;
                     }
                     GlobalValue.blueSelected_name = true;
                } else if (player2Color == 2) {
                    Player2RText.text = PlayerPrefs.GetString("name2");
                    Player2RText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeR1 && !GlobalValue.centerHomeR2 && !GlobalValue.centerHomeR3 && !GlobalValue.centerHomeR4) {
                        GlobalValue.redSelected = true;
                     }
                     GlobalValue.redSelected_name = true;
                } else if (player2Color == 3) {
                    Player3GText.text = PlayerPrefs.GetString("name2");
                    Player3GText.gameObject.SetActive(true);
                     if (!GlobalValue.centerHomeG1 && !GlobalValue.centerHomeG2 && !GlobalValue.centerHomeG3 && !GlobalValue.centerHomeG4) {
                        GlobalValue.greenSelected = true;
                     } 
                     GlobalValue.greenSelected_name = true;
                } else if (player2Color == 4) {
                    Player4YText.text = PlayerPrefs.GetString("name2");
                    Player4YText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeY1 && !GlobalValue.centerHomeY2 && !GlobalValue.centerHomeY3 && !GlobalValue.centerHomeY4) {
                        GlobalValue.yellowSelected = true;
                    }
                    GlobalValue.yellowSelected_name = true;
                }

                // The third player runs through the same mapping, and its block runs last, so its
                // name wins any shared code.
                if (player3Color == 1) {
                    Player1BText.text = PlayerPrefs.GetString("name3");
                    Player1BText.gameObject.SetActive(true);
                     if (!GlobalValue.centerHomeB1 && !GlobalValue.centerHomeB2 && !GlobalValue.centerHomeB3 && !GlobalValue.centerHomeB4) {
                        GlobalValue.blueSelected = true;
                     }
                     GlobalValue.blueSelected_name = true;
                } else if (player3Color == 2) {
                    Player2RText.text = PlayerPrefs.GetString("name3");
                     Player2RText.gameObject.SetActive(true);
                     if (!GlobalValue.centerHomeR1 && !GlobalValue.centerHomeR2 && !GlobalValue.centerHomeR3 && !GlobalValue.centerHomeR4) {
                        GlobalValue.redSelected = true;
                     }
                     GlobalValue.redSelected_name = true;
                } else if (player3Color == 3) {
                    Player3GText.text = PlayerPrefs.GetString("name3");
                    Player3GText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeG1 && !GlobalValue.centerHomeG2 && !GlobalValue.centerHomeG3 && !GlobalValue.centerHomeG4) {
                        GlobalValue.greenSelected = true;
                     }   
                     GlobalValue.greenSelected_name = true;
                } else if (player3Color == 4) {
                    Player4YText.text = PlayerPrefs.GetString("name3");
                    Player4YText.gameObject.SetActive(true);
                    if (!GlobalValue.centerHomeY1 && !GlobalValue.centerHomeY2 && !GlobalValue.centerHomeY3 && !GlobalValue.centerHomeY4) {
                        GlobalValue.yellowSelected = true;
                     }
                     GlobalValue.yellowSelected_name = true;
                }

                // A code i turns on the piece and dice at index i - 1; for example, player3Color =
                // 4 enables index 3. Entries for colors nobody chose are never deactivated here,
                // so they keep whatever state the scene gave them.
                for (int i = 1; i <= 4 ; i++) {
                    if (player1Color==i) {
                        ColorPiece[i - 1].SetActive(true);
                        ColorDice[i - 1].SetActive(true);
                    }
                    if (player2Color == i) {
                        ColorPiece[i - 1].SetActive(true);
                        ColorDice[i - 1].SetActive(true);
                    }
                    if (player3Color == i) {
                        ColorPiece[i - 1].SetActive(true);
                        ColorDice[i - 1].SetActive(true);
                    } 
                }
             
            } else if (player_no == 4) {
                // All four colors play here, and the labels take name1 to name4 in fixed order
                // whatever color codes are stored.
                GlobalValue.For4Player = true;
                // Each color's selected flag is raised only while none of its four centerHome
                // flags is true, using the same test as the three-player branch.
                if (!GlobalValue.centerHomeB1 && !GlobalValue.centerHomeB2 && !GlobalValue.centerHomeB3 && !GlobalValue.centerHomeB4) {
                    GlobalValue.blueSelected = true;
                }
                if (!GlobalValue.centerHomeR1 && !GlobalValue.centerHomeR2 && !GlobalValue.centerHomeR3 && !GlobalValue.centerHomeR4) {
                     GlobalValue.redSelected = true;
                } 
                if (!GlobalValue.centerHomeG1 && !GlobalValue.centerHomeG2 && !GlobalValue.centerHomeG3 && !GlobalValue.centerHomeG4) {
                    GlobalValue.greenSelected = true;
                }
                if (!GlobalValue.centerHomeY1 && !GlobalValue.centerHomeY2 && !GlobalValue.centerHomeY3 && !GlobalValue.centerHomeY4) {
                     GlobalValue.yellowSelected = true;
                }          
                Player1BText.text = PlayerPrefs.GetString("name1");
                Player2RText.text = PlayerPrefs.GetString("name2");
                Player3GText.text = PlayerPrefs.GetString("name3");
                Player4YText.text = PlayerPrefs.GetString("name4");
                // The name flags are raised unconditionally, unlike the selected flags above.
                GlobalValue.blueSelected_name = true;
                GlobalValue.redSelected_name = true;
                GlobalValue.greenSelected_name = true;
                GlobalValue.yellowSelected_name = true;
                Player1BText.gameObject.SetActive(true);
                Player2RText.gameObject.SetActive(true);
                Player3GText.gameObject.SetActive(true);
                Player4YText.gameObject.SetActive(true);
                // Unlike three-player mode, all four piece and dice entries are switched on
                // explicitly.
                for (int i = 0; i < 4; i++) {
                        ColorPiece[i].SetActive(true);
                        ColorDice[i].SetActive(true);
                    }
            }
        }

        // This check runs whether or not checkClick is set, and Escape is ignored while
        // LocalMultiPlayerPanel is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && !LocalMultiPlayerPanel.activeSelf) {
            // FindGameObjectWithTag returns a single object, so if several objects carry the tag,
            // only one is destroyed per key press.
            GameObject.Destroy(GameObject.FindGameObjectWithTag("dice(clone)"));
            QuitPanel.SetActive(true);
        }
    }
}
