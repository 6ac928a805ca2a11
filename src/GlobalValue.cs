/*
 * Holds the game's shared state as static fields, so any script can read and change it without a
 * reference to an instance. DiceMultiPlayer, for example, reads the turn flags here and writes the
 * rolled value here. The fields keep their values while the application runs, so a new game has to
 * assign them again to start fresh. One group serves the player-versus-computer mode (P and C
 * names, four pieces each) and another the local multiplayer colours Y, G, R and B. Each piece
 * gets a home slot, an out-of-home flag, a safe-zone flag, a centre-home flag and an integer
 * counter.
 */
using UnityEngine;

public class GlobalValue : MonoBehaviour
{
    /// <summary>
    /// Kept separate from Multiplayer_diceNo, which is the value the DiceMultiPlayer handlers
    /// write.
    /// </summary>
    public static int diceNo;

    public static GameObject P1, P2, P3, P4, C1, C2, C3, C4;
    public static bool GamePlayMode = true; // true for 4 player and false for 2 player

    public static bool PlayerTurn = false, ComputerTurn = false;

    /// <summary>
    /// moveStop starts true, so the first roll is allowed. DiceMultiPlayer sets it false on every
    /// roll and refuses further rolls until it is true again.
    /// </summary>
    public static bool dicePlay = false, moveStop = true;
    public static bool dicePlay4Player = false, dicePlay4Computer = false;
    public static bool pause = false, stop = false;

    //for status of moveC1
    public static bool moveC1 = false;
    public static bool player1stSix = false;

    //for starting position of players after getting 6
    #region
    public static Vector3 startPosY = new Vector3(-0.5f, -2.5f, 0);
    /// <summary>
    /// Each colour's start position equals the second of its four slot positions further down:
    /// startPosY matches YP2, startPosG GP2, startPosB BP2 and startPosR RP2.
    /// </summary>
    public static Vector3 startPosG = new Vector3(3, 0, 0);
    public static Vector3 startPosB = new Vector3(-2.94f, 1, 0);
    public static Vector3 startPosR = new Vector3(0.55f, 3.5f, 0);
    #endregion

    // for star position
    public static Vector3 star1Pos = new Vector3(-2.44f, 0, 0);
    public static Vector3 star2Pos = new Vector3(-0.44f, 3, 0);
    public static Vector3 star3Pos = new Vector3(2.5f, 1, 0);
    public static Vector3 star4Pos = new Vector3(0.5f, -2, 0);

    //for home position with status
    #region
    public static Vector3 atHomeP1 = new Vector3(-2.66f, -1.3f, 0);
    /// <summary>
    /// The four home slots form a 2 by 2 grid, with x at -2.66 or -1.77 and y at -1.3 or -2.26.
    /// They equal atHomeY1 to atHomeY4, just as atHomeC1 to C4 equal atHomeG1 to G4.
    /// </summary>
    public static Vector3 atHomeP2 = new Vector3(-1.77f, -1.3f, 0);
    public static Vector3 atHomeP3 = new Vector3(-2.66f, -2.26f, 0);
    public static Vector3 atHomeP4 = new Vector3(-1.77f, -2.26f, 0);

    public static Vector3 atHomeC1 = new Vector3(1.79f, -1.3f, 0);
    public static Vector3 atHomeC2 = new Vector3(2.67f, -1.3f, 0);
    public static Vector3 atHomeC3 = new Vector3(1.78f, -2.26f, 0);
    public static Vector3 atHomeC4 = new Vector3(2.68f, -2.26f, 0);

    public static bool outhomep1 = false, outhomep2 = false, outhomep3 = false, outhomep4 = false;
    public static bool outhomec1 = false, outhomec2 = false, outhomec3 = false, outhomec4 = false;

    /// <summary>
    /// One integer counter per piece, each starting at -1. The multiplayer counters noY1 to noB4
    /// further down start the same way.
    /// </summary>
    public static int noP1 = -1, noP2 = -1, noP3 = -1, noP4 = -1;
    public static int noC1 = -1, noC2 = -1, noC3 = -1, noC4 = -1;
    #endregion

    //for safe zone status
    #region
    public static bool safeZoneP1 = false, safeZoneP2 = false, safeZoneP3 = false, safeZoneP4 = false;
    public static bool safeZoneC1 = false, safeZoneC2 = false, safeZoneC3 = false, safeZoneC4 = false;
    #endregion

    //for center home position
    public static bool centerHomeC1 = false, centerHomeC2 = false, centerHomeC3 = false, centerHomeC4 = false;
    public static bool centerHomeP1 = false, centerHomeP2 = false, centerHomeP3 = false, centerHomeP4 = false;
    /// <summary>
    /// startPosP equals startPosY and startPosC equals startPosG, so the vs-computer sides share
    /// the yellow and green start points.
    /// </summary>
    public static Vector3 startPosP = new Vector3(-0.5f, -2.5f, 0);
    public static Vector3 startPosC = new Vector3(3, 0, 0);

    public static bool AutoPlay = false;

    public static bool inOutPP_Value = false, inOutCP_Value = false;    //for pause play button

    // New code of local multiplayer
    public static bool GameStart = true;
    public static bool For2Player = false, For3Player = false, For4Player = false;
    public static bool checkClick = false;  //inactivate click event after 2-3 click of dice for only6
    /// <summary>
    /// DiceMultiPlayer checks BR_Value first in 2-player mode, so if both are true the yellow/green
    /// pair is ignored.
    /// </summary>
    public static bool BR_Value = false, GY_Value = false;

    /// <summary>
    /// A colour may roll only while its flag is true. All start false, and the colour's die handler
    /// clears its flag when it rolls, so each grant covers exactly one roll.
    /// </summary>
    public static bool dicePlay4Blue = false, dicePlay4Red = false, dicePlay4Green = false, dicePlay4Yellow = false;
    public static bool Blue1stSix = false, Red1stSix = false, Green1stSix = false, Yellow1stSix = false;
    /// <summary>
    /// Set true by a colour's die handler when it rolls. In 2-player mode the die passes to the
    /// partner colour only once this flag and that colour's dicePlay4 flag are both false.
    /// </summary>
    public static bool YellowTurn = false, GreenTurn = false, RedTurn = false, BlueTurn = false;

    /// <summary>
    /// The YP, GP and RP slots step by 0.1 in x along a fixed y, with the second slot equal to that
    /// colour's startPos.
    /// </summary>
    public static Vector3 YP1 = new Vector3(-0.6f, -2.5f, 0);
    public static Vector3 YP2 = new Vector3(-0.5f, -2.5f, 0);
    public static Vector3 YP3 = new Vector3(-0.4f, -2.5f, 0);
    public static Vector3 YP4 = new Vector3(-0.3f, -2.5f, 0);

    public static Vector3 GP1 = new Vector3(2.9f, 0, 0);
    public static Vector3 GP2 = new Vector3(3f, 0, 0);
    public static Vector3 GP3 = new Vector3(3.1f, 0, 0);
    public static Vector3 GP4 = new Vector3(3.2f, 0, 0);

    public static Vector3 BP1 = new Vector3(-3.04f, 1, 0);
    public static Vector3 BP2 = new Vector3(-2.94f, 1, 0);
    public static Vector3 BP3 = new Vector3(-2.84f, 1, 0);
    public static Vector3 BP4 = new Vector3(-2.974f, 1, 0);

    public static Vector3 RP1 = new Vector3(0.45f, 3.5f, 0);
    public static Vector3 RP2 = new Vector3(0.55f, 3.5f, 0);
    public static Vector3 RP3 = new Vector3(0.65f, 3.5f, 0);
    public static Vector3 RP4 = new Vector3(0.75f, 3.5f, 0);

    public static bool outhomeY1 = false, outhomeY2 = false, outhomeY3 = false, outhomeY4 = false;
    public static bool outhomeG1 = false, outhomeG2 = false, outhomeG3 = false, outhomeG4 = false;
    public static bool outhomeR1 = false, outhomeR2 = false, outhomeR3 = false, outhomeR4 = false;
    public static bool outhomeB1 = false, outhomeB2 = false, outhomeB3 = false, outhomeB4 = false;


    public static bool centerHomeY1 = false, centerHomeY2 = false, centerHomeY3 = false, centerHomeY4 = false;
    public static bool centerHomeG1 = false, centerHomeG2 = false, centerHomeG3 = false, centerHomeG4 = false;
    public static bool centerHomeR1 = false, centerHomeR2 = false, centerHomeR3 = false, centerHomeR4 = false;
    public static bool centerHomeB1 = false, centerHomeB2 = false, centerHomeB3 = false, centerHomeB4 = false;

    public static bool safeZoneY1 = false, safeZoneY2 = false, safeZoneY3 = false, safeZoneY4 = false;
    public static bool safeZoneG1 = false, safeZoneG2 = false, safeZoneG3 = false, safeZoneG4 = false;
    public static bool safeZoneR1 = false, safeZoneR2 = false, safeZoneR3 = false, safeZoneR4 = false;
    public static bool safeZoneB1 = false, safeZoneB2 = false, safeZoneB3 = false, safeZoneB4 = false;

    //for home position with status
    public static Vector3 atHomeY1 = new Vector3(-2.66f, -1.3f, 0);
    /// <summary>
    /// Yellow and green homes sit at y -1.3 and -2.26. Red and blue reuse the same x columns at y
    /// 3.09 and 2.13.
    /// </summary>
    public static Vector3 atHomeY2 = new Vector3(-1.77f, -1.3f, 0);
    public static Vector3 atHomeY3 = new Vector3(-2.66f, -2.26f, 0);
    public static Vector3 atHomeY4 = new Vector3(-1.77f, -2.26f, 0);

    public static Vector3 atHomeG1 = new Vector3(1.79f, -1.3f, 0);
    public static Vector3 atHomeG2 = new Vector3(2.67f, -1.3f, 0);
    public static Vector3 atHomeG3 = new Vector3(1.78f, -2.26f, 0);
    public static Vector3 atHomeG4 = new Vector3(2.68f, -2.26f, 0);

    public static Vector3 atHomeR1 = new Vector3(1.79f, 3.09f, 0);
    public static Vector3 atHomeR2 = new Vector3(2.67f, 3.09f, 0);
    public static Vector3 atHomeR3 = new Vector3(1.78f, 2.13f, 0);
    public static Vector3 atHomeR4 = new Vector3(2.68f, 2.13f, 0);

    public static Vector3 atHomeB1 = new Vector3(-2.66f, 3.09f, 0);
    public static Vector3 atHomeB2 = new Vector3(-1.77f, 3.09f, 0);
    public static Vector3 atHomeB3 = new Vector3(-2.66f, 2.13f, 0);
    public static Vector3 atHomeB4 = new Vector3(-1.77f, 2.13f, 0);

    public static int noY1 = -1, noY2 = -1, noY3 = -1, noY4 = -1;
    public static int noG1 = -1, noG2 = -1, noG3 = -1, noG4 = -1;
    public static int noR1 = -1, noR2 = -1, noR3 = -1, noR4 = -1;
    public static int noB1 = -1, noB2 = -1, noB3 = -1, noB4 = -1;
    /// <summary>
    /// Rolled value from 1 to 6, written by the DiceMultiPlayer handlers and used as the index into
    /// their face sprites.
    /// </summary>
    public static int Multiplayer_diceNo;

    public static bool blueSelected = false, redSelected = false, greenSelected = false, yellowSelected = false;
    public static bool blueSelected_name = false, redSelected_name = false, greenSelected_name = false, yellowSelected_name = false;

    public static bool Winner1st = false, Winner2nd = false, Winner3rd = false;
    public static int yellow_win = 0, green_win = 0, red_win = 0, blue_win = 0;
    public static bool stopRocket = true;

    /// <summary>
    /// Five slots per star square, 0.1 apart in x. The third of each row equals the matching
    /// starNPos point above, with two slots on either side.
    /// </summary>
    public static Vector3 star1P1 = new Vector3(-2.64f, 0, 0);
    public static Vector3 star1P2 = new Vector3(-2.54f, 0, 0);
    public static Vector3 star1P3 = new Vector3(-2.44f, 0, 0);
    public static Vector3 star1P4 = new Vector3(-2.34f, 0, 0);
    public static Vector3 star1P5 = new Vector3(-2.24f, 0, 0);

    public static Vector3 star2P1 = new Vector3(-0.64f, 3, 0);
    public static Vector3 star2P2 = new Vector3(-0.54f, 3, 0);
    public static Vector3 star2P3 = new Vector3(-0.44f, 3, 0);
    public static Vector3 star2P4 = new Vector3(-0.34f, 3, 0);
    public static Vector3 star2P5 = new Vector3(-0.24f, 3, 0);

    public static Vector3 star3P1 = new Vector3(2.3f, 1, 0);
    public static Vector3 star3P2 = new Vector3(2.4f, 1, 0);
    public static Vector3 star3P3 = new Vector3(2.5f, 1, 0);
    public static Vector3 star3P4 = new Vector3(2.6f, 1, 0);
    public static Vector3 star3P5 = new Vector3(2.7f, 1, 0);

    public static Vector3 star4P1 = new Vector3(0.3f, -2, 0);
    public static Vector3 star4P2 = new Vector3(0.4f, -2, 0);
    public static Vector3 star4P3 = new Vector3(0.5f, -2, 0);
    public static Vector3 star4P4 = new Vector3(0.6f, -2, 0);
    public static Vector3 star4P5 = new Vector3(0.7f, -2, 0);

    public static bool inOutYP_Value = false, inOutGP_Value = false, inOutRP_Value = false, inOutBP_Value = false;
}
