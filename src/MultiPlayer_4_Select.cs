/*
 * Closes a four-player setup screen when Play4 is called. With a selection of 4 it saves the four
 * typed names and fixed colours 1 to 4 in PlayerPrefs. It then sets blue's dice flags if no blue
 * centerHome flag is set, raises checkClick, hides the panel and stops the music.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayer_4_Select : MonoBehaviour
{
    public GameObject LocalMultiPlayer;    

    //Input Fields
    public GameObject InputFieldB;
    public GameObject InputFieldR;
    public GameObject InputFieldG;
    public GameObject InputFieldY;

    public AudioSource BG;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Play4()
    {
        int MultiPlayerValue = PlayerPrefs.GetInt("MultiPlayerSelection");
        if(MultiPlayerValue == 4)
        {
            PlayerPrefs.SetString("name1", InputFieldB.GetComponent<InputField>().text);
            PlayerPrefs.SetString("name2", InputFieldR.GetComponent<InputField>().text);
            PlayerPrefs.SetString("name3", InputFieldG.GetComponent<InputField>().text);
            PlayerPrefs.SetString("name4", InputFieldY.GetComponent<InputField>().text);

            // Colours follow field order: the B, R, G and Y fields become players 1 to 4 with
            // indices 1 to 4.
            PlayerPrefs.SetInt("Player1Color", 1);
            PlayerPrefs.SetInt("Player2Color", 2);
            PlayerPrefs.SetInt("Player3Color", 3);
            PlayerPrefs.SetInt("Player4Color", 4);
        }
        // This blue test sits outside the selection check, so it runs for any stored selection
        // value.
        if (GlobalValue.centerHomeB1 == false && GlobalValue.centerHomeB2 == false && GlobalValue.centerHomeB3 == false && GlobalValue.centerHomeB4 == false)
        {
            GlobalValue.dicePlay4Blue = true;
            GlobalValue.blueSelected = true;
        }
        GlobalValue.checkClick = true;
        LocalMultiPlayer.SetActive(false);
        BG.Stop();
    }
}
