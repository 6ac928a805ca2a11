/*
 * Handles the quit-confirmation panel during a match and puts the game back to a starting state.
 * Yes returns to the menu, restarts the background music and reads PlayerPrefs "Click" to pick a
 * reset: 1 runs the versus-computer reset and reopens VsCompPanel, 2 runs the local multi-colour
 * reset. Both resets write straight into static GlobalValue fields and move pieces to their stored
 * home positions, so whatever reads those fields next starts from a fresh board. No only closes
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quit : MonoBehaviour
{
    public GameObject VsCompPanel, QuitPanel,MenuPanel,leftB,RightR,leftY,RightG;
    public GameObject PlayerArrow,Yellow,Green,Red,Blue;
    public GameObject WinPanel, winPanel_2, winPanel_3, winPanel_4;
    public GameObject YellowDice;
    public GameObject GreenDice;
    public GameObject RedDice;
    public GameObject BlueDice;
    public Button DiceBtnY;
    public Button DiceBtnG;
    public Button DiceBtnR;
    public Button DiceBtnB;
    /// <summary>
    /// reset_val indexes 0 to 3 in each array, pairing index 0 with atHome?1 through index 3 with
    /// atHome?4, so each array needs at least four pieces in that order.
    /// </summary>
    public GameObject[] B, R, G, Y;
    public GameObject YText;
    public GameObject GText;
    public GameObject RText;
    public GameObject BText;
    public AudioSource bgMusic;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Yes()
    {
        Admanager.Instance.showvideo();
        int click;
        // Click is not written here; when the key is missing GetInt returns 0, which matches
        // neither branch, so the player lands on the menu with no reset done.
        click= PlayerPrefs.GetInt ("Click");
        MenuPanel.SetActive(true);
        QuitPanel.SetActive(false);
        bgMusic.Play();

        // The reset runs before VsCompPanel is shown, so that panel opens on cleared state.
        if (click==1)
        {
            resetVal_VsComp();
            VsCompPanel.SetActive(true);
        }
        else if(click == 2)
        {
            reset_val();
        }
    }
    /// <summary>
    /// Nothing is reset, so the match carries on exactly as it was.
    /// </summary>
    public void No()
    {
        QuitPanel.SetActive(false);
    }

    /// <summary>
    /// Restores the versus-computer game: sets GamePlayMode, hides the arrow and win panel, returns
    /// the four P and four C pieces to their home positions, and clears turn, dice, pause,
    /// auto-play and per-piece status flags.
    /// </summary>
    void resetVal_VsComp()
    {
        GlobalValue.GamePlayMode = true;
        PlayerArrow.SetActive(false);
        WinPanel.SetActive(false);
        GlobalValue.P1.transform.position = GlobalValue.atHomeP1;
        GlobalValue.P2.transform.position = GlobalValue.atHomeP2;
        GlobalValue.P3.transform.position = GlobalValue.atHomeP3;
        GlobalValue.P4.transform.position = GlobalValue.atHomeP4;
        GlobalValue.C1.transform.position = GlobalValue.atHomeC1;
        GlobalValue.C2.transform.position = GlobalValue.atHomeC2;
        GlobalValue.C3.transform.position = GlobalValue.atHomeC3;
        GlobalValue.C4.transform.position = GlobalValue.atHomeC4;
        // Both resets give every no* counter -1; if the start value changes it must change in both
        // methods and for every piece.
        GlobalValue.noP1 = -1;
        GlobalValue.noP2 = -1;
        GlobalValue.noP3 = -1;
        GlobalValue.noP4 = -1;
        GlobalValue.noC1 = -1;
        GlobalValue.noC2 = -1;
        GlobalValue.noC3 = -1;
        GlobalValue.noC4 = -1;
        GlobalValue.PlayerTurn = false;
        GlobalValue.ComputerTurn = false;
        // moveStop is the one flag set to true here, and reset_val does the same.
        GlobalValue.moveStop = true;
        GlobalValue.dicePlay4Player = false;
        GlobalValue.dicePlay4Computer = false;
        GlobalValue.pause = false;
        GlobalValue.stop = false;
        GlobalValue.player1stSix = false;
        GlobalValue.AutoPlay = false;
        GlobalValue.outhomep1 = false;
        GlobalValue.outhomep2 = false;
        GlobalValue.outhomep3 = false;
        GlobalValue.outhomep4 = false;
        GlobalValue.outhomec1 = false;
        GlobalValue.outhomec2 = false;
        GlobalValue.outhomec3 = false;
        GlobalValue.outhomec4 = false;

        GlobalValue.safeZoneP1 = false;
        GlobalValue.safeZoneP2 = false;
        GlobalValue.safeZoneP3 = false;
        GlobalValue.safeZoneP4 = false;
        GlobalValue.safeZoneC1 = false;
        GlobalValue.safeZoneC2 = false;
        GlobalValue.safeZoneC3 = false;
        GlobalValue.safeZoneC4 = false;

        GlobalValue.centerHomeP1 = false;
        GlobalValue.centerHomeP2 = false;
        GlobalValue.centerHomeP3 = false;
        GlobalValue.centerHomeP4 = false;
        GlobalValue.centerHomeC1 = false;
        GlobalValue.centerHomeC2 = false;
        GlobalValue.centerHomeC3 = false;
        GlobalValue.centerHomeC4 = false;
    }
    /// <summary>
    /// Restores the local 2 to 4 colour game: hides win panels, side markers, colour objects, dice
    /// and dice texts, and re-enables all four dice buttons whether or not that colour played in
    /// the last match.
    /// </summary>
    void reset_val()
    {
        GlobalValue.GameStart = true;
        winPanel_2.SetActive(false);
        winPanel_3.SetActive(false);
        winPanel_4.SetActive(false);
        leftB.SetActive(false);
        leftY.SetActive(false);
        RightG.SetActive(false);
        RightR.SetActive(false);
        Yellow.SetActive(false);
        Green.SetActive(false);
        Red.SetActive(false);
        Blue.SetActive(false);
        DiceBtnY.GetComponent<Button>().interactable = true;
        DiceBtnG.GetComponent<Button>().interactable = true;
        DiceBtnR.GetComponent<Button>().interactable = true;
        DiceBtnB.GetComponent<Button>().interactable = true;
        YellowDice.SetActive(false);
        GreenDice.SetActive(false);
        RedDice.SetActive(false);
        BlueDice.SetActive(false);
        YText.SetActive(false);
        GText.SetActive(false);
        RText.SetActive(false);
        BText.SetActive(false);
        // All three player-count flags are cleared, so no mode is set until one is chosen again.
        GlobalValue.For2Player = false;
        GlobalValue.For3Player = false;
        GlobalValue.For4Player = false;
        GlobalValue.checkClick = false;
        GlobalValue.moveStop = true;
        // BR_Value and GY_Value are kept: the two-player screen still shows that pair as chosen.

        GlobalValue.dicePlay4Blue = false;
        GlobalValue.dicePlay4Red = false;
        GlobalValue.dicePlay4Green = false;
        GlobalValue.dicePlay4Yellow = false;

        GlobalValue.Blue1stSix = false;
        GlobalValue.Red1stSix = false;
        GlobalValue.Green1stSix = false;
        GlobalValue.Yellow1stSix = false;

        GlobalValue.BlueTurn = false;
        GlobalValue.RedTurn = false;
        GlobalValue.GreenTurn = false;
        GlobalValue.YellowTurn = false;

        GlobalValue.outhomeB1 = false;
        GlobalValue.outhomeB2 = false;
        GlobalValue.outhomeB3 = false;
        GlobalValue.outhomeB4 = false;
        GlobalValue.outhomeR1 = false;
        GlobalValue.outhomeR2 = false;
        GlobalValue.outhomeR3 = false;
        GlobalValue.outhomeR4 = false;
        GlobalValue.outhomeG1 = false;
        GlobalValue.outhomeG2 = false;
        GlobalValue.outhomeG3 = false;
        GlobalValue.outhomeG4 = false;
        GlobalValue.outhomeY1 = false;
        GlobalValue.outhomeY2 = false;
        GlobalValue.outhomeY3 = false;
        GlobalValue.outhomeY4 = false;

        GlobalValue.centerHomeB1 = false;
        GlobalValue.centerHomeB2 = false;
        GlobalValue.centerHomeB3 = false;
        GlobalValue.centerHomeB4 = false;
        GlobalValue.centerHomeR1 = false;
        GlobalValue.centerHomeR2 = false;
        GlobalValue.centerHomeR3 = false;
        GlobalValue.centerHomeR4 = false;
        GlobalValue.centerHomeG1 = false;
        GlobalValue.centerHomeG2 = false;
        GlobalValue.centerHomeG3 = false;
        GlobalValue.centerHomeG4 = false;
        GlobalValue.centerHomeY1 = false;
        GlobalValue.centerHomeY2 = false;
        GlobalValue.centerHomeY3 = false;
        GlobalValue.centerHomeY4 = false;

        GlobalValue.safeZoneB1 = false;
        GlobalValue.safeZoneB2 = false;
        GlobalValue.safeZoneB3 = false;
        GlobalValue.safeZoneB4 = false;
        GlobalValue.safeZoneR1 = false;
        GlobalValue.safeZoneR2 = false;
        GlobalValue.safeZoneR3 = false;
        GlobalValue.safeZoneR4 = false;
        GlobalValue.safeZoneG1 = false;
        GlobalValue.safeZoneG2 = false;
        GlobalValue.safeZoneG3 = false;
        GlobalValue.safeZoneG4 = false;
        GlobalValue.safeZoneY1 = false;
        GlobalValue.safeZoneY2 = false;
        GlobalValue.safeZoneY3 = false;
        GlobalValue.safeZoneY4 = false;

        // Pieces go back to home positions by array index, matching the arrays' order to the
        // numbered atHome values.
        Y[0].transform.position = GlobalValue.atHomeY1;
        Y[1].transform.position = GlobalValue.atHomeY2;
        Y[2].transform.position = GlobalValue.atHomeY3;
        Y[3].transform.position = GlobalValue.atHomeY4;
        G[0].transform.position = GlobalValue.atHomeG1;
        G[1].transform.position = GlobalValue.atHomeG2;
        G[2].transform.position = GlobalValue.atHomeG3;
        G[3].transform.position = GlobalValue.atHomeG4;
        R[0].transform.position = GlobalValue.atHomeR1;
        R[1].transform.position = GlobalValue.atHomeR2;
        R[2].transform.position = GlobalValue.atHomeR3;
        R[3].transform.position = GlobalValue.atHomeR4;
        B[0].transform.position = GlobalValue.atHomeB1;
        B[1].transform.position = GlobalValue.atHomeB2;
        B[2].transform.position = GlobalValue.atHomeB3;
        B[3].transform.position = GlobalValue.atHomeB4;
        GlobalValue.noY1 = -1;
        GlobalValue.noY2 = -1;
        GlobalValue.noY3 = -1;
        GlobalValue.noY4 = -1;
        GlobalValue.noG1 = -1;
        GlobalValue.noG2 = -1;
        GlobalValue.noG3 = -1;
        GlobalValue.noG4 = -1;
        GlobalValue.noR1 = -1;
        GlobalValue.noR2 = -1;
        GlobalValue.noR3 = -1;
        GlobalValue.noR4 = -1;
        GlobalValue.noB1 = -1;
        GlobalValue.noB2 = -1;
        GlobalValue.noB3 = -1;
        GlobalValue.noB4 = -1;

        // Both the colour choices and the name-screen choices are cleared, so each colour can be
        // picked again for the next match.
        GlobalValue.blueSelected = false;
        GlobalValue.redSelected = false;
        GlobalValue.greenSelected = false;
        GlobalValue.yellowSelected = false;

        GlobalValue.blueSelected_name = false;
        GlobalValue.redSelected_name = false;
        GlobalValue.greenSelected_name = false;
        GlobalValue.yellowSelected_name = false;
        // Win counters and places return to zero, so results never carry from one match into the
        // next; the next match's results fire the rocket again.
        GlobalValue.yellow_win = 0;
        GlobalValue.green_win = 0;
        GlobalValue.red_win = 0;
        GlobalValue.blue_win = 0;
        GlobalValue.Winner1st = false;
        GlobalValue.Winner2nd = false;
        GlobalValue.Winner3rd = false;
        GlobalValue.stopRocket = true;
        // The four inOut flags are cleared too, so no colour carries that state into the next
        // match.
        GlobalValue.inOutBP_Value = false;
        GlobalValue.inOutGP_Value = false;
        GlobalValue.inOutRP_Value = false;
        GlobalValue.inOutYP_Value = false;
    }
}
