/*
 * Keeps a four-way colour choice in PlayerPrefs and shows it with on-screen markers. Start stores
 * 0 in the ColorSelect and ComputerColor keys when they are absent. Each colour method shows one
 * marker, hides the other three and writes the same code, 1 to 4, to both keys. Update re-reads
 * ColorSelect every frame to turn the stored marker on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSelectScript : MonoBehaviour
{
    public GameObject selectionB, selectionR, selectionG, selectionY, VsCompPanel ,MenuPanel;

    /// <summary>
    /// Static, so the value play picks is shared by every instance.
    /// </summary>
    public static int No;

    public AudioSource BG;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("ColorSelect"))
            PlayerPrefs.SetInt("ColorSelect" , 0);

        if (!PlayerPrefs.HasKey("ComputerColor"))
            PlayerPrefs.SetInt("ComputerColor" , 0);
    }

    // Update is called once per frame
    void Update()
    {

        // A stored 0 matches no branch, so no marker shows. These branches only switch markers on;
        // the colour methods do the hiding.
        int color = PlayerPrefs.GetInt("ColorSelect");

        if(color == 1)
        {
            selectionB.SetActive(true);
        }

        else if(color == 2)
        {
            selectionR.SetActive(true);
        }

        else if(color == 3)
        {
            selectionG.SetActive(true);
        }

        else if(color == 4)
        {
            selectionY.SetActive(true);
        }

     }
    public void blue()
    {
        selectionB.SetActive(true);
        selectionR.SetActive(false);
        selectionG.SetActive(false);
        selectionY.SetActive(false);

        PlayerPrefs.SetInt("ColorSelect" , 1);
        PlayerPrefs.SetInt("ComputerColor" , 1);

    }

    public void red()
    {
        selectionB.SetActive(false);
        selectionR.SetActive(true);
        selectionG.SetActive(false);
        selectionY.SetActive(false);

        PlayerPrefs.SetInt("ColorSelect" , 2);
        PlayerPrefs.SetInt("ComputerColor" , 2);
    }

    public void green()
    {
        selectionB.SetActive(false);
        selectionR.SetActive(false);
        selectionG.SetActive(true);
        selectionY.SetActive(false);

        PlayerPrefs.SetInt("ColorSelect" , 3);
        PlayerPrefs.SetInt("ComputerColor" , 3);
    }

    public void yellow()
    {
        selectionB.SetActive(false);
        selectionR.SetActive(false);
        selectionG.SetActive(false);
        selectionY.SetActive(true);

        PlayerPrefs.SetInt("ColorSelect" , 4);
        PlayerPrefs.SetInt("ComputerColor" , 4);
    }

    public void play()
    {
        VsCompPanel.SetActive(false);
        BG.Stop();
        // The integer overload excludes the upper bound, so No is 1 or 2.
        No = Random.Range(1, 3);
        Debug.Log("Random No is : "+ No);
    }


    public void Back()
    {
        Admanager.Instance.showvideo();
        MenuPanel.SetActive(true);
    }
}
