/*
 * Runs a three-player setup screen where each player moves a marker across four colour slots and
 * types a name. The slot x offsets -90, -23, 43 and 110 become colour indices 1 to 4 and are drawn
 * with the blue, red, green and yellow sprites. Each button handler moves one marker to a slot. If
 * that marker then shares a slot with another marker, the other one is pushed to the next slot in
 * the cycle, and pushed once more if it lands on the third marker. Update turns marker positions
 * into colour indices in PlayerPrefs on every frame. Play3 reads those indices to choose which
 * side's dice flag to set, then closes the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayer_3_Select : MonoBehaviour
{
    public GameObject LocalMultiPlayer;    

    //Selection Buttons
    public GameObject SelectedR1;
    /// <summary>
    /// SelectedR1, SelectedR2 and SelectedR3 are the markers for players 1, 2 and 3; their local
    /// position is the only record of each player's colour.
    /// </summary>
    public GameObject SelectedR2;
    public GameObject SelectedR3;

    //Radio Buttons Images
    public Sprite BlueSelected;
    /// <summary>
    /// Each sprite belongs to one slot: blue to -90, red to -23, green to 43 and yellow to 110.
    /// Every handler sets the image in the same step as the position, so a marker's look matches
    /// its slot.
    /// </summary>
    public Sprite RedSelected;
    public Sprite GreenSelected;
    public Sprite YellowSelected;

    //Positions
    Vector3 Pos1 = new Vector3(-90, 0, 0);
    /// <summary>
    /// Together with Pos1, these slots map to colour indices 1 to 4 in Update. The handlers write
    /// the same x values as Vector2 literals, which become Vector3 with z = 0 when assigned, so the
    /// comparisons in Update can match them.
    /// </summary>
    Vector3 Pos2 = new Vector3(-23, 0, 0);
    Vector3 Pos3 = new Vector3(43, 0, 0);
    Vector3 Pos4 = new Vector3(110, 0, 0);

    //Input Fields
    public GameObject InputField1;
    public GameObject InputField2;
    /// <summary>
    /// Name fields for players 1 to 3; Play3 reads them only once, when play starts.
    /// </summary>
    public GameObject InputField3;

    /// <summary>
    /// Background audio that Play3 stops when the screen closes.
    /// </summary>
    public AudioSource BG;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        //---Store Selection Color for Player 1

        if(SelectedR1.transform.localPosition == Pos1)
        {
            // Unity's Vector3 equality allows tiny float differences. If a marker sits at none of
            // the four slots, the stored Player1Color keeps its old value.
            PlayerPrefs.SetInt("Player1Color", 1);
        }
        else if(SelectedR1.transform.localPosition == Pos2)
        {
            PlayerPrefs.SetInt("Player1Color", 2);
        }
        else if(SelectedR1.transform.localPosition == Pos3)
        {
            PlayerPrefs.SetInt("Player1Color", 3);
        }
        else if(SelectedR1.transform.localPosition == Pos4)
        {
            PlayerPrefs.SetInt("Player1Color", 4);
        }

        //---Store Selection Color for Player 2

        if(SelectedR2.transform.localPosition == Pos1)
        {
            // Player 2 uses the same slot-to-index mapping and writes key Player2Color.
            PlayerPrefs.SetInt("Player2Color", 1);
        }
        else if (SelectedR2.transform.localPosition == Pos2)
        {
            PlayerPrefs.SetInt("Player2Color", 2);
        }
        else if (SelectedR2.transform.localPosition == Pos3)
        {
            PlayerPrefs.SetInt("Player2Color", 3);
        }
        else if (SelectedR2.transform.localPosition == Pos4)
        {
            PlayerPrefs.SetInt("Player2Color", 4);
        }

        //---Store Selection Color for Player 3

        if (SelectedR3.transform.localPosition == Pos1)
        {
            // Player 3 writes Player3Color; Play3 reads these three keys.
            PlayerPrefs.SetInt("Player3Color", 1);
        }
        else if (SelectedR3.transform.localPosition == Pos2)
        {
            PlayerPrefs.SetInt("Player3Color", 2);
        }
        else if (SelectedR3.transform.localPosition == Pos3)
        {
            PlayerPrefs.SetInt("Player3Color", 3);
        }
        else if (SelectedR3.transform.localPosition == Pos4)
        {
            PlayerPrefs.SetInt("Player3Color", 4);
        }
    }

    //Player 1 Buttons-----

    public void B_R1()
    {
        // Logs marker 1's position before the move, so the console shows which slot it left.
        Debug.Log("R1 : " + SelectedR1.transform.localPosition);
        // Moves marker 1 to the blue slot. The overlap check looks at marker 2 first; marker 3 is
        // checked only when marker 2 did not collide.
        SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
        SelectedR1.GetComponent<Image>().sprite = BlueSelected;
        if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
        {
            // Marker 2 moves one slot on, to red, and on to green if marker 3 is on red. Example:
            // R2 on blue and R3 on red end as R1 blue, R2 green, R3 red.
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
            SelectedR2.GetComponent<Image>().sprite = RedSelected;
            if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR2.GetComponent<Image>().sprite = GreenSelected;
            }
        }
        else if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
        {
            // Same push for marker 3 when it was on blue: first to red, then to green if marker 2
            // is on red.
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
            SelectedR3.GetComponent<Image>().sprite = RedSelected;
            if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR3.GetComponent<Image>().sprite = GreenSelected;
            }
        }        
    }
    public void R_R1()
    {
        // Red slot; a marker pushed off it goes to green, then to yellow if green is taken.
        SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
        SelectedR1.GetComponent<Image>().sprite = RedSelected;
        if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
        {
            // Example: R2 on red and R3 on green leave R2 on yellow, so the three markers end on
            // red, yellow and green.
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
            SelectedR2.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR2.GetComponent<Image>().sprite = YellowSelected;
            }
        }
        else if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
            SelectedR3.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR3.GetComponent<Image>().sprite = YellowSelected;
            }
        }        
    }
    /// <summary>
    /// G_R1 is like B_R1 but one slot further on; yellow comes after green, and the cycle wraps
    /// back to blue.
    /// </summary>
    public void G_R1()
    {
        // Green slot; a pushed marker goes to yellow, and wraps round to blue if yellow is taken.
        SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
        SelectedR1.GetComponent<Image>().sprite = GreenSelected;
        if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
        {
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
            SelectedR2.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
            {
                // Example: R2 on green and R3 on yellow send R2 first to yellow and then here to
                // blue.
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR2.GetComponent<Image>().sprite = BlueSelected;
            }
        }
        else if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
            SelectedR3.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR3.GetComponent<Image>().sprite = BlueSelected;
            }
        }        
    }
    public void Y_R1()
    {
        // Yellow slot; blue follows yellow in the cycle, and red comes after that.
        SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
        SelectedR1.GetComponent<Image>().sprite = YellowSelected;
        if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
        {
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
            SelectedR2.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
            {
                // Example: R2 on yellow and R3 on blue move R2 to blue and then to red.
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR2.GetComponent<Image>().sprite = RedSelected;
            }
        }
        else if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
            SelectedR3.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR3.GetComponent<Image>().sprite = RedSelected;
            }
        }        
    }

    //Player 2 Buttons-----

    public void B_R2()
    {
        // Player 2's handlers check marker 3 first and look at marker 1 only in the else branch.
        SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
        SelectedR2.GetComponent<Image>().sprite = BlueSelected;
        if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
        {
            // Marker 3 moves off blue to red, then to green if marker 1 holds red.
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
            SelectedR3.GetComponent<Image>().sprite = RedSelected;
            if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR3.GetComponent<Image>().sprite = GreenSelected;
            }
        }
        else if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
        {
            // RectTransform is a Transform, so this sets the same local position the other
            // handlers set through RectTransform.
            SelectedR1.transform.localPosition = new Vector2(-23, 0);
            SelectedR1.GetComponent<Image>().sprite = RedSelected;
            // Example: R1 on blue and R3 on red end as R2 blue, R1 green, R3 red.
            if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR1.GetComponent<Image>().sprite = GreenSelected;
            }
        }        
    }
    public void R_R2()
    {
        // Red slot for marker 2; a pushed marker goes to green, then to yellow.
        SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
        SelectedR2.GetComponent<Image>().sprite = RedSelected;
        if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
            SelectedR3.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR3.GetComponent<Image>().sprite = YellowSelected;
            }
        }
        else if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
        {
            // Marker 1 leaves red for green here, and goes on to yellow if marker 3 is on green.
            SelectedR1.transform.localPosition = new Vector2(43, 0);
            SelectedR1.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR1.GetComponent<Image>().sprite = YellowSelected;
            }
        }        
    }
    public void G_R2()
    {
        // Green slot for marker 2; the push goes to yellow, then wraps round to blue.
        SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
        SelectedR2.GetComponent<Image>().sprite = GreenSelected;
        if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
            SelectedR3.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
            {
                // Example: R3 on green and R1 on yellow move R3 to yellow and then to blue.
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR3.GetComponent<Image>().sprite = BlueSelected;
            }
        }
        else if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
        {
            SelectedR1.transform.localPosition = new Vector2(110, 0);
            SelectedR1.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR1.GetComponent<Image>().sprite = BlueSelected;
            }
        }        
    }
    public void Y_R2()
    {
        // Yellow slot for marker 2; a pushed marker goes to blue, then to red.
        SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
        SelectedR2.GetComponent<Image>().sprite = YellowSelected;
        if (SelectedR2.transform.localPosition == SelectedR3.transform.localPosition)
        {
            SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
            SelectedR3.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR3.GetComponent<Image>().sprite = RedSelected;
            }
        }
        else if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
        {
            // Example: R1 on yellow and R3 on blue move R1 to blue and then to red.
            SelectedR1.transform.localPosition = new Vector2(-90, 0);
            SelectedR1.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR1.transform.localPosition == SelectedR3.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR1.GetComponent<Image>().sprite = RedSelected;
            }
        }        
    }

    //Player 3 Buttons-----

    public void B_R3()
    {
        // Player 3's handlers check marker 1 first, then marker 2 in the else branch; the push
        // order is the same blue, red, green, yellow cycle.
        SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
        SelectedR3.GetComponent<Image>().sprite = BlueSelected;
        if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
        {
            // Marker 1 moves off blue to red, then to green if marker 2 is on red.
            SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
            SelectedR1.GetComponent<Image>().sprite = RedSelected;
            if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR1.GetComponent<Image>().sprite = GreenSelected;
            }
        }
        else if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
        {
            // Example: R2 on blue and R1 on red send R2 first to red and then to green.
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
            SelectedR2.GetComponent<Image>().sprite = RedSelected;
            if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
                SelectedR2.GetComponent<Image>().sprite = GreenSelected;
            }
        }        
    }
    public void R_R3()
    {
        // Red slot for marker 3; a pushed marker goes to green, then to yellow.
        SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
        SelectedR3.GetComponent<Image>().sprite = RedSelected;
        if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
        {
            SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
            SelectedR1.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR1.GetComponent<Image>().sprite = YellowSelected;
            }
        }
        else if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
        {
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
            SelectedR2.GetComponent<Image>().sprite = GreenSelected;
            if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
                SelectedR2.GetComponent<Image>().sprite = YellowSelected;
            }
        }        
    }
    public void G_R3()
    {
        // Green slot for marker 3; the push goes to yellow, then wraps round to blue.
        SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(43, 0);
        SelectedR3.GetComponent<Image>().sprite = GreenSelected;
        if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
        {
            SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
            SelectedR1.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
            {
                // Example: R1 on green and R2 on yellow leave R1 on blue and R3 on green.
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR1.GetComponent<Image>().sprite = BlueSelected;
            }
        }
        else if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
        {
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
            SelectedR2.GetComponent<Image>().sprite = YellowSelected;
            if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
            {
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
                SelectedR2.GetComponent<Image>().sprite = BlueSelected;
            }
        }        
    }
    public void Y_R3()
    {
        // Yellow slot for marker 3; a pushed marker goes to blue, then to red.
        SelectedR3.GetComponent<RectTransform>().localPosition = new Vector2(110, 0);
        SelectedR3.GetComponent<Image>().sprite = YellowSelected;
        if (SelectedR3.transform.localPosition == SelectedR1.transform.localPosition)
        {
            SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
            SelectedR1.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR1.transform.localPosition == SelectedR2.transform.localPosition)
            {
                SelectedR1.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR1.GetComponent<Image>().sprite = RedSelected;
            }
        }
        else if (SelectedR3.transform.localPosition == SelectedR2.transform.localPosition)
        {
            SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-90, 0);
            SelectedR2.GetComponent<Image>().sprite = BlueSelected;
            if (SelectedR2.transform.localPosition == SelectedR1.transform.localPosition)
            {
                // Example: R2 on yellow and R1 on blue move R2 to blue and then to red.
                SelectedR2.GetComponent<RectTransform>().localPosition = new Vector2(-23, 0);
                SelectedR2.GetComponent<Image>().sprite = RedSelected;
            }
        }        
    }

    ///-----

    public void Play3()
    {
        // Names and colours are handled only when MultiPlayerSelection is 3. For any other value,
        // including the default 0 when the key is missing, the method goes straight to the closing
        // steps.
        int MultiPlayerValue = PlayerPrefs.GetInt("MultiPlayerSelection");
        if(MultiPlayerValue == 3)
        {
            // Unlike the two-player screen, names are saved once here, at the moment Play is
            // pressed.
            PlayerPrefs.SetString("name1", InputField1.GetComponent<InputField>().text);
            PlayerPrefs.SetString("name2", InputField2.GetComponent<InputField>().text);
            PlayerPrefs.SetString("name3", InputField3.GetComponent<InputField>().text);

            // These are the indices Update wrote from the marker positions, so they show the
            // layout as of the most recent frame; index 1 is the blue slot.
            int p1 = PlayerPrefs.GetInt("Player1Color");
            int p2 = PlayerPrefs.GetInt("Player2Color");
            int p3 = PlayerPrefs.GetInt("Player3Color");

            // If any player holds blue, blue gets the opening dice flag, provided none of its four
            // centerHome flags is set. Otherwise red is tested the same way. Example: colours 2, 3
            // and 4 include no blue, so dicePlay4Red is set if every red centerHome flag is false.
            if(p1 == 1 || p2 == 1 || p3 == 1)
            {
                if (GlobalValue.centerHomeB1 == false && GlobalValue.centerHomeB2 == false && GlobalValue.centerHomeB3 == false && GlobalValue.centerHomeB4 == false)
                {
                    GlobalValue.dicePlay4Blue = true;
                    // blueSelected is set only in the blue branch; the red branch leaves it as it
                    // was.
                    GlobalValue.blueSelected = true;
                }
            }
            else
            {
                if (GlobalValue.centerHomeR1 == false && GlobalValue.centerHomeR2 == false && GlobalValue.centerHomeR3 == false && GlobalValue.centerHomeR4 == false)
                {
                    GlobalValue.dicePlay4Red = true;
                }
            }
        }
        // Runs for any selection value: checkClick is raised, the setup panel is hidden and the
        // background music stops.
        GlobalValue.checkClick = true;
        LocalMultiPlayer.SetActive(false);
        BG.Stop();
    }
}
