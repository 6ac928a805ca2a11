/*
 * Lets the player choose a local match for 2, 3 or 4 players and saves the choice for other
 * scripts. Start seeds default PlayerPrefs entries for the selection, four names and four colours.
 * Each count button's handler shows that count's panel and play button, hides the other two and
 * swaps the button sprites to mark it, then stores the count under "MultiPlayerSelection". Back
 * leaves the screen for the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_234_selection : MonoBehaviour
{
    public GameObject MenuPanel,LocalMultiplayer;
    public GameObject Panel_2P,Panel_3P,Panel_4P;
    public Button P2, P3, P4;
    public Sprite P2_Select, P3_Select, P4_Select;
    public Sprite P2_UnSelect, P3_UnSelect, P4_UnSelect;
    public GameObject PlayBtn2, PlayBtn3, PlayBtn4;


    // Start is called before the first frame update
    void Start()
    {
       
        // Each key is written only when absent, so names and colours saved in an earlier session
        // are kept; on a fresh install the selection reads 0 until a count button is pressed.
        if (!PlayerPrefs.HasKey("MultiPlayerSelection"))
        {
            PlayerPrefs.SetInt("MultiPlayerSelection", 0);
        }
        if (!PlayerPrefs.HasKey("name1"))
        {
            PlayerPrefs.SetString("name1", string.Empty);
        }
        if (!PlayerPrefs.HasKey("name2"))
        {
            PlayerPrefs.SetString("name2", string.Empty);
        }
        if (!PlayerPrefs.HasKey("name3"))
        {
            PlayerPrefs.SetString("name3", string.Empty);
        }
        if (!PlayerPrefs.HasKey("name4"))
        {
            PlayerPrefs.SetString("name4", string.Empty);
        }
        if (!PlayerPrefs.HasKey("Player1Color"))
        {
            PlayerPrefs.SetInt("Player1Color", 0);
        }
        if (!PlayerPrefs.HasKey("Player2Color"))
        {
            PlayerPrefs.SetInt("Player2Color", 0);
        }
        if (!PlayerPrefs.HasKey("Player3Color"))
        {
            PlayerPrefs.SetInt("Player3Color", 0);
        }
        if (!PlayerPrefs.HasKey("Player4Color"))
        {
            PlayerPrefs.SetInt("Player4Color", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Player_2, Player_3 and Player_4 each set all three panels, sprites and play buttons, so only
    /// one choice stays visible whatever was shown before; a new count option must be added to all
    /// three. The stored value is the player count itself, for example 3 from Player_3.
    /// </summary>
    public void Player_2()
    {
        Panel_2P.SetActive(true);
        Panel_3P.SetActive(false);
        Panel_4P.SetActive(false);
        P2.GetComponent<Image>().sprite = P2_Select;
        P3.GetComponent<Image>().sprite = P3_UnSelect;
        P4.GetComponent<Image>().sprite = P4_UnSelect;
        PlayerPrefs.SetInt("MultiPlayerSelection", 2);
        PlayBtn2.SetActive(true);
        PlayBtn3.SetActive(false);
        PlayBtn4.SetActive(false);
    }

    public void Player_3()
    {
        Panel_2P.SetActive(false);
        Panel_4P.SetActive(false);
        Panel_3P.SetActive(true);
        P3.GetComponent<Image>().sprite = P3_Select;
        P2.GetComponent<Image>().sprite = P2_UnSelect;
        P4.GetComponent<Image>().sprite = P4_UnSelect;
        PlayerPrefs.SetInt("MultiPlayerSelection", 3);
        PlayBtn2.SetActive(false);
        PlayBtn3.SetActive(true);
        PlayBtn4.SetActive(false);
    }

    public void Player_4()
    {
        Panel_2P.SetActive(false);
        Panel_3P.SetActive(false);
        Panel_4P.SetActive(true);
        P4.GetComponent<Image>().sprite = P4_Select;
        P2.GetComponent<Image>().sprite = P2_UnSelect;
        P3.GetComponent<Image>().sprite = P3_UnSelect;
        PlayerPrefs.SetInt("MultiPlayerSelection", 4);
        PlayBtn2.SetActive(false);
        PlayBtn3.SetActive(false);
        PlayBtn4.SetActive(true);
    }

    /// <summary>
    /// The stored selection is left as it is, so reopening this screen after Back keeps reading the
    /// last count chosen.
    /// </summary>
    public void Back()
    {
        Admanager.Instance.showvideo();
        MenuPanel.SetActive(true);
        LocalMultiplayer.SetActive(false);
    }

}
