/*
 * Runs a two-player setup screen where the players pick one of two colour pairings and type their
 * names. Update copies all four name fields into PlayerPrefs on every frame. It also writes the
 * two player colour indices according to which GlobalValue flag is set, BR or GY. The BR and GY
 * button handlers flip those flags, swap which panel is shown and swap the checked sprite between
 * the two buttons. Play2 then sets the opening dice flag for the chosen side, hides the screen and
 * stops the background audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayer_2_Select : MonoBehaviour
{
    public GameObject LocalMultiPlayer;    

    //Buttons
    public GameObject BtnBR;
    public GameObject BtnGY;

    //Panels
    public GameObject PanelBR;
    public GameObject PanelGY;

    //Toggle Image
    public Sprite checkedImg;
    public Sprite uncheckedImg;

    //Input Fields
    public GameObject InputFieldB;
    public GameObject InputFieldR;
    public GameObject InputFieldG;
    public GameObject InputFieldY;

    private string name1;

    public AudioSource BG;    

    // Use this for initialization
    void Start()
    {
        PanelBR.SetActive(false);
        // BR is the default pairing, so Update writes colours 1 and 2 until GY is pressed.
        GlobalValue.BR_Value = true;
    }

    void Update ()
    {
        // These writes run every frame, so PlayerPrefs always holds the current text of each
        // field; that includes name3 and name4, which this screen also shows.
        PlayerPrefs.SetString("name1", InputFieldB.GetComponent<InputField>().text);
        PlayerPrefs.SetString("name2", InputFieldR.GetComponent<InputField>().text);
        PlayerPrefs.SetString("name3", InputFieldG.GetComponent<InputField>().text);
        PlayerPrefs.SetString("name4", InputFieldY.GetComponent<InputField>().text);

        // BR is tested before GY; if neither flag is true, nothing is written and the colours
        // stored earlier stay as they were.
        if (GlobalValue.BR_Value == true)
        {
            PlayerPrefs.SetInt("Player1Color", 1);
            PlayerPrefs.SetInt("Player2Color", 2);
        }
        else if(GlobalValue.GY_Value == true)
        {
            PlayerPrefs.SetInt("Player1Color", 3);
            PlayerPrefs.SetInt("Player2Color", 4);
        }   
    }

    public void BR()
    {
        PanelBR.SetActive(false);
        PanelGY.SetActive(true);
        BtnBR.GetComponent<Image>().sprite = checkedImg;
        BtnGY.GetComponent<Image>().sprite = uncheckedImg;
        GlobalValue.BR_Value = true;
        GlobalValue.GY_Value = false;
    }
    public void GY()
    {
        PanelBR.SetActive(true);
        PanelGY.SetActive(false);
        BtnGY.GetComponent<Image>().sprite = checkedImg;
        BtnBR.GetComponent<Image>().sprite = uncheckedImg;
        GlobalValue.GY_Value = true;
        GlobalValue.BR_Value = false;
    }

    public void Play2()
    {
        int MultiPlayerValue = PlayerPrefs.GetInt("MultiPlayerSelection");
        if(MultiPlayerValue == 2)
        {
            if (GlobalValue.BR_Value == true)
            {
                // Blue gets dicePlay4Blue only when none of its four centerHome flags is set; the
                // GY branch runs the same test on yellow.
                if (GlobalValue.centerHomeB1 == false && GlobalValue.centerHomeB2 == false && GlobalValue.centerHomeB3 == false && GlobalValue.centerHomeB4 == false)
                {
                    GlobalValue.dicePlay4Blue = true;
                }
            }

            else if(GlobalValue.GY_Value == true)
            {
                if (GlobalValue.centerHomeY1 == false && GlobalValue.centerHomeY2 == false && GlobalValue.centerHomeY3 == false && GlobalValue.centerHomeY4 == false)
                {
                    GlobalValue.dicePlay4Yellow = true;
                }
            }
        }
        // These last three steps run whatever the stored selection value is.
        GlobalValue.checkClick = true;
        LocalMultiPlayer.SetActive(false);
        BG.Stop();
    }
}
