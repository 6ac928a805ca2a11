/*
 * Plays the computer's side of a four-token board race. Each frame, Update shows the token set
 * chosen by the ComputerColor preference, points GlobalValue.C1–C4 at it, refreshes their
 * safe-square flags and starts startTurn. When ComputerTurn is raised and moveStop is clear,
 * startTurn claims the turn and after 0.5 s calls Computer_Move, which hands a six to ComputerSix
 * or otherwise picks one out token by a fixed order of rules and walks it along pointsC.
 * OutAndCheck then waits for the walk to end and moves P1–P4 back to their home squares when a
 * computer token shares their square. It shows the loss panel once all four computer tokens reach
 * index 56, or else ends the turn. Captures, finishes and sixes start wait, whose rollAgain and
 * stop flags keep dicePlay4Player off; most of this state lives in GlobalValue fields, so the
 * order of flag writes matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every coroutine here runs on this component, so deactivating or destroying its GameObject stops
/// any walk, delay or send-home in progress and leaves flags such as rollAgain and moveStop as they
/// were at that moment.
/// </summary>
public class ComputerMove : MonoBehaviour
{
    //Declarations

    public GameObject dice;
    /// <summary>
    /// Update replaces its Image sprite every frame from colorsPiece2 according to ComputerColor,
    /// so colorsPiece2 needs four entries, ordered like the sets computer_y, computer_b, computer_r
    /// and computer_g.
    /// </summary>
    public GameObject piece2;
    public Sprite[] colorsPiece2;
    /// <summary>
    /// Shown when Escape is pressed while VsCompPanel is hidden.
    /// </summary>
    public GameObject QuitPanel;
    public GameObject VsCompPanel;
    /// <summary>
    /// End-of-game panel. waitForPanel counts a loss only while this panel is still hidden, then
    /// shows it.
    /// </summary>
    public GameObject WinPanel;
    public Text CongoTxt;

    //Declarations

    public GameObject[] computer_y, computer_g, computer_r, computer_b;
    RaycastHit2D hitDemo;
    /// <summary>
    /// StepByStepC1–C4 put a token of index n on pointsC[n - 1], and OutP1–OutP4 walk pointsP the
    /// same way from n down to 1. Because noC1–noC4 can reach 56, pointsC needs at least 56
    /// entries.
    /// </summary>
    public GameObject[] pointsC, pointsP;
    /// <summary>
    /// Written under the Lose key by Start when that key is missing.
    /// </summary>
    int defult_val =0;
    /// <summary>
    /// Filled in by waitForPanel with the stored Win and Lose counts.
    /// </summary>
    public Text lose_txt,win_txt;
    /// <summary>
    /// When all four computer tokens reach 56, OutAndCheck shows OopsImg and YouLostImg and hides
    /// CongoImg and YouWinImg.
    /// </summary>
    public GameObject CongoImg, YouWinImg, OopsImg, YouLostImg;
    /// <summary>
    /// Scratch values for Computer_Move, rewritten on every turn without a six. targetCn is noCn
    /// plus the roll, and diffN is that landing index shifted into the numbering used by noP1–noP4.
    /// </summary>
    int targetC1, targetC2, targetC3, targetC4, diff1, diff2, diff3, diff4;
    /// <summary>
    /// Raised only while a wait coroutine is inside its 0.6 s delay. While it is raised,
    /// waitForComputerPieceMove does not set dicePlay4Player, and startTurn lowers it at the start
    /// of each turn.
    /// </summary>
    bool rollAgain;
    public GameObject Center_particle;
    /// <summary>
    /// moveingAudio plays on every step of a walk and when a token is entered. computer_center
    /// plays when a token reaches 56, and computer_out plays when a P token is sent home.
    /// </summary>
    public AudioSource moveingAudio , computer_center , computer_out;

    /// <summary>
    /// Runs once, before the first Update.
    /// </summary>
    private void Start()
    {
        

        // This only creates the key. PlayerPrefs keeps an existing count, so losses add up across
        // sessions and waitForPanel can always add one to the stored value.
        if (!PlayerPrefs.HasKey("Lose"))
        {
            PlayerPrefs.SetInt("Lose", defult_val);
        }
    }






    // Update is called once per frame
    void Update()
    {

        // Escape opens the quit panel, but not while VsCompPanel is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (VsCompPanel.activeSelf == false)
            {
                // The computer's dice object is found by its tag and destroyed before the quit
                // panel opens.
                Destroy(GameObject.FindGameObjectWithTag("dice(cloneComp)"));
                QuitPanel.SetActive(true);
            }
        }
        // Read every frame, so a change to ComputerColor takes effect at once. For any value other
        // than 1 to 4, no branch runs, and the sprite, token visibility and C1–C4 stay as they
        // were.
        int Ccolor = PlayerPrefs.GetInt("ComputerColor");
        // 1 pairs computer_y with colorsPiece2[0], 2 pairs computer_b with [1], 3 pairs computer_r
        // with [2], and 4 pairs computer_g with [3].
        if (Ccolor == 1)
        {
            
            piece2.GetComponent<Image>().sprite = colorsPiece2[0];
            // Activates the four tokens of the chosen set and deactivates the other twelve. This
            // repeats every frame, so a token hidden elsewhere is shown again on the next frame.
            for (int i = 0; i < 4; i++)
            {
                computer_y[i].SetActive(true);
                computer_b[i].SetActive(false);
                computer_g[i].SetActive(false);
                computer_r[i].SetActive(false);
            }
           
            // Every other method here reaches the computer's tokens only through C1–C4, so they
            // must point at the visible set before any turn runs.
            GlobalValue.C1 = computer_y[0];
            GlobalValue.C2 = computer_y[1];
            GlobalValue.C3 = computer_y[2];
            GlobalValue.C4 = computer_y[3];
            

        }

        else if (Ccolor == 2)
        {
           
            piece2.GetComponent<Image>().sprite = colorsPiece2[1];
            for (int i = 0; i < 4; i++)
            {
                computer_b[i].SetActive(true);
                computer_g[i].SetActive(false);
                computer_r[i].SetActive(false);
                computer_y[i].SetActive(false);
            }
            
            
            GlobalValue.C1 = computer_b[0];
            GlobalValue.C2 = computer_b[1];
            GlobalValue.C3 = computer_b[2];
            GlobalValue.C4 = computer_b[3];
            
        }

        else if (Ccolor == 3)
        {
            
            piece2.GetComponent<Image>().sprite = colorsPiece2[2];
            for (int i = 0; i < 4; i++)
            {
                computer_r[i].SetActive(true);
                computer_b[i].SetActive(false);
                computer_g[i].SetActive(false);
                computer_y[i].SetActive(false);
            }
           
            GlobalValue.C1 = computer_r[0];
            GlobalValue.C2 = computer_r[1];
            GlobalValue.C3 = computer_r[2];
            GlobalValue.C4 = computer_r[3];
            

        }

        else if (Ccolor == 4)
        {
           
            piece2.GetComponent<Image>().sprite = colorsPiece2[3];
            for (int i = 0; i < 4; i++)
            {
                computer_g[i].SetActive(true);
                computer_y[i].SetActive(false);
                computer_b[i].SetActive(false);
                computer_r[i].SetActive(false);
            }
            
            GlobalValue.C1 = computer_g[0];
            GlobalValue.C2 = computer_g[1];
            GlobalValue.C3 = computer_g[2];
            GlobalValue.C4 = computer_g[3];
            

        }


        // Started every frame. Each copy returns at once unless ComputerTurn is raised and
        // moveStop is clear, and the first copy that passes clears ComputerTurn, so copies started
        // later do nothing.
        StartCoroutine(startTurn());


        // A token counts as safe on any of the four star squares and on any of the four start
        // squares. Unity's Vector3 == treats positions within a tiny distance as equal, so the
        // token has to stand on that square.
        if (GlobalValue.C1.transform.position == GlobalValue.star1Pos || GlobalValue.C1.transform.position == GlobalValue.star2Pos || GlobalValue.C1.transform.position == GlobalValue.star3Pos || GlobalValue.C1.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneC1 = true;
        }


        else if (GlobalValue.C1.transform.position == GlobalValue.startPosY || GlobalValue.C1.transform.position == GlobalValue.startPosG || GlobalValue.C1.transform.position == GlobalValue.startPosB|| GlobalValue.C1.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneC1 = true;
        }
        else
            GlobalValue.safeZoneC1 = false;


        // Same test for C2. It is recomputed every frame, so the flag follows the token as it
        // moves.
        if (GlobalValue.C2.transform.position == GlobalValue.star1Pos || GlobalValue.C2.transform.position == GlobalValue.star2Pos || GlobalValue.C2.transform.position == GlobalValue.star3Pos || GlobalValue.C2.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneC2 = true;
        }


        else if (GlobalValue.C2.transform.position == GlobalValue.startPosY || GlobalValue.C2.transform.position == GlobalValue.startPosG || GlobalValue.C2.transform.position == GlobalValue.startPosB || GlobalValue.C2.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneC2 = true;
        }
        else
            GlobalValue.safeZoneC2 = false;


        // Same test for C3.
        if (GlobalValue.C3.transform.position == GlobalValue.star1Pos || GlobalValue.C3.transform.position == GlobalValue.star2Pos || GlobalValue.C3.transform.position == GlobalValue.star3Pos || GlobalValue.C3.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneC3 = true;
        }


        else if (GlobalValue.C3.transform.position == GlobalValue.startPosY || GlobalValue.C3.transform.position == GlobalValue.startPosG || GlobalValue.C3.transform.position == GlobalValue.startPosB || GlobalValue.C3.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneC3 = true;
        }
        else
            GlobalValue.safeZoneC3 = false;


        // Same test for C4. In this class, safeZoneC1–C4 are written only here, in this method.
        if (GlobalValue.C4.transform.position == GlobalValue.star1Pos || GlobalValue.C4.transform.position == GlobalValue.star2Pos || GlobalValue.C4.transform.position == GlobalValue.star3Pos || GlobalValue.C4.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneC4 = true;
        }


        else if (GlobalValue.C4.transform.position == GlobalValue.startPosY || GlobalValue.C4.transform.position == GlobalValue.startPosG || GlobalValue.C4.transform.position == GlobalValue.startPosB || GlobalValue.C4.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneC4 = true;
        }
        else
            GlobalValue.safeZoneC4 = false;

    }



    /// <summary>
    /// Update starts this every frame, but it acts only when it is the computer's turn and no move
    /// has been chosen yet; it takes the turn once by clearing ComputerTurn. Tokens are drawn above
    /// the human's and out tokens are enlarged for 0.5 s before the choice is made.
    /// </summary>
    IEnumerator startTurn()
    {
        // StartCoroutine runs this body synchronously up to its first yield. ComputerTurn is
        // therefore cleared in the same frame it is first seen true, and copies started in later
        // frames find it false.
        if (GlobalValue.ComputerTurn && !GlobalValue.moveStop)
        {
            GlobalValue.ComputerTurn = false;
            // A delay cut off by leaving the screen may have left rollAgain raised.
            rollAgain = false;
            // OutAndCheck sets the drawing order back to 0 when the turn ends without a loss.
            GlobalValue.C1.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.C2.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.C3.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.C4.GetComponent<SpriteRenderer>().sortingOrder = 1;
            // Only tokens that are out are enlarged. OutAndCheck scales them back to 1 on turns
            // that do not end the game.
            if (GlobalValue.outhomec1)
            {
                GlobalValue.C1.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }
            if (GlobalValue.outhomec2)
            {
                GlobalValue.C2.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }
            if (GlobalValue.outhomec3)
            {
                GlobalValue.C3.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }
            if (GlobalValue.outhomec4)
            {
                GlobalValue.C4.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);

            }


            // Computer_Move reads diceNo and moveStop only after this delay, so it sees any change
            // made to either during the 0.5 s.
            yield return new WaitForSeconds(0.5f);
            Computer_Move();

        }
       
    }

    /// <summary>
    /// Chooses and starts the computer's move for the roll in diceNo. A six goes to ComputerSix.
    /// Otherwise, with one token out, that token moves; with several out, the rules are tried in
    /// this order: a landing index equal to an unfinished noPn, the index-26 hand-overs, a landing
    /// index below an unfinished noPn, and finally the token with the highest index. In every case
    /// moveStop ends raised and OutAndCheck is started.
    /// </summary>
    private void Computer_Move()
    {
       
        // If moveStop was raised during startTurn's delay, neither branch moves a token. moveStop
        // is still set and OutAndCheck still runs below.
        if (GlobalValue.diceNo == 6 && !GlobalValue.moveStop)
        {
            // dicePlay4Player is turned off before the six is played. ComputerSix then starts
            // wait, whose stop flag keeps it off afterwards.
            GlobalValue.dicePlay4Player = false;
            ComputerSix();

        }


        else
        {
            if (!GlobalValue.moveStop)
            {
                // A move that ends above 50 stays in the home stretch and meets no human token: its
                // diff is 56, the centre, which no unfinished human token holds.
                diff1 = 56;
                diff2 = 56;
                diff3 = 56;
                diff4 = 56;

                // Each branch matches exactly one combination of outhomec1–outhomec4, and all
                // sixteen are covered. With no token out, no branch runs and nothing moves. The
                // token named by a MoveCn call can still pass the roll to another out token when
                // its own move does not fit.
                if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == false)
                {
                    MoveC1();

                }

                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == false)
                {
                    MoveC2();

                }
                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == false)
                {
                    MoveC3();

                }

                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == true)
                {
                    MoveC4();

                }

                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == false)
                {
                    // targetCn can exceed 56. For example, noC1 = 53 with a roll of 5 gives 58;
                    // neither range below matches, so diff1 keeps its 56.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        // Map the computer's path index onto the human's numbering so the two can
                        // be compared. Both branches are the same shift of 13 squares on a
                        // 52-square loop, since targetC1 + 39 and targetC1 - 13 differ by exactly
                        // 52. For example, noC1 = 20 with a roll of 4 gives targetC1 = 24 and
                        // diff1 = 11, while targetC1 = 5 gives diff1 = 44. For targetC1 above 50,
                        // where the token is in its home stretch, neither branch runs and diff1
                        // keeps the 56 set above.
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }



                    // Landing on a noPn comes first. C1 is chosen when its landing index equals
                    // that of any Pn whose centerHomePn is false. Tokens are tried in order, so if
                    // both could land on one, C1 is chosen.
                    if(diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }

                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec2 == true)
                    {
                        // Reached only when neither landing matches a noPn and C1 stands on index
                        // 26. C2 then moves instead of C1, before the chase rules below are tried.
                        // The outhomec2 test always holds inside this branch.
                        MoveC2();
                    }

                    else if(diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        // C1 moves when its mapped landing index is lower than the index of at
                        // least one Pn not yet at the centre. C1 is tested first, so C2 is picked
                        // by the next rule only when C1 fails this one.
                        MoveC1();
                    }
                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    
                    else
                    {
                        // Fallback: the token with the higher index moves, C1 on a tie. With noC1
                        // = 30 and noC2 = 30, C1 moves.
                        if (GlobalValue.noC1 >= GlobalValue.noC2)
                        {
                            MoveC1();
                        }
                        else
                            MoveC2();
                    }


                }


                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == false)
                {
                    // C1 and C3 out: the same targets, mapping and rule order as the C1–C2 case,
                    // with C3 in place of C2.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }

                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec3 == true)
                    {
                        // In this combination, C1 on index 26 hands the move to C3.
                        MoveC3();
                    }

                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }

                    else
                    {
                        // Ties between noC1 and noC3 go to C1.
                        if (GlobalValue.noC1 >= GlobalValue.noC3)
                        {
                            MoveC1();
                        }
                        else
                            MoveC3();
                    }

                   
                }


                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == true)
                {
                    // C1 and C4 out: the steps repeat the C1–C2 case with C4 in place of C2.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1  || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2  || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3  || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }  
                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec4 == true)
                    {
                        // In this combination, C1 on index 26 hands the move to C4.
                        MoveC4();
                    }
                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }
                      
                    else
                    {
                        // Ties between noC1 and noC4 go to C1.
                        if (GlobalValue.noC1 >= GlobalValue.noC4)
                        {
                            MoveC1();
                        }
                        else
                            MoveC4();
                    }


                }

                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == false)
                {
                    
                    // C2 and C3 out. The index-26 rule now looks at noC2 and hands the move to C3.
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;


                    
                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }


                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }

                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec3 == true)
                    {
                        MoveC3();
                    }

                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    
                    else
                    {
                        // Ties between noC2 and noC3 go to C2.
                        if (GlobalValue.noC2 >= GlobalValue.noC3)
                        {
                            MoveC2();
                        }
                        else
                            MoveC3();
                    }


                }

                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == true)
                {
                    
                    // C2 and C4 out. C2 on index 26 hands the move to C4.
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;


                    
                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec4 == true)
                    {
                        MoveC4();
                    }
                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }
                    
                    else
                    {
                        if (GlobalValue.noC2 >= GlobalValue.noC4)
                        {
                            MoveC2();
                        }
                        else
                            MoveC4();
                    }


                }

                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == true)
                {
                    

                    // C3 and C4 out. C3 on index 26 hands the move to C4.
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;


                   
                     if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else if (GlobalValue.noC3 == 26 && GlobalValue.outhomec4 == true)
                    {
                        MoveC4();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }
                   
                    else
                    {
                        if (GlobalValue.noC3 >= GlobalValue.noC4)
                        {
                            MoveC3();
                        }
                        else
                            MoveC4();
                    }


                }


                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == false)
                {
                    // Three tokens out. The landing test runs over C1, C2 and C3 in that order
                    // before any index-26 rule, and diff4 keeps the 56 set at the top.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }

                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }




                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec2 == true)
                    {
                        // The index-26 rules are tried pair by pair: C1 on 26 hands to C2,
                        // otherwise C2 on 26 hands to C3. This combination has no rule for C3 on
                        // 26.
                        MoveC2();
                    }

                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec3 == true)
                    {
                        MoveC3();
                    }

                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }

                    else
                    {
                        // Highest index moves, and the earlier token wins ties. With noC1 = 10,
                        // noC2 = 20 and noC3 = 20, the first test fails; the second holds because
                        // 20 >= 20 and 20 >= 10, so C2 moves.
                        if (GlobalValue.noC1 >= GlobalValue.noC2 && GlobalValue.noC1 >= GlobalValue.noC3)
                        {
                            MoveC1();
                        }

                        else if (GlobalValue.noC2 >= GlobalValue.noC3 && GlobalValue.noC2 >= GlobalValue.noC1)
                        {
                            MoveC2();
                        }
                        else
                            MoveC3();

                    }


                }


                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == false && GlobalValue.outhomec4 == true)
                {
                    // C1, C2 and C4 out: the same order of rules, with C4 in third place.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }




                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec2 == true)
                    {
                        MoveC2();
                    }

                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec4 == true)
                    {
                        // With C3 not out, C2 on index 26 hands the move to C4.
                        MoveC4();
                    }

                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else
                    {
                        // Same three-way maximum as in the C1–C3 case, with C4 in third place.
                        if (GlobalValue.noC1 >= GlobalValue.noC2 && GlobalValue.noC1 >= GlobalValue.noC4)
                        {
                            MoveC1();
                        }

                        else if (GlobalValue.noC2 >= GlobalValue.noC4 && GlobalValue.noC2 >= GlobalValue.noC1)
                        {
                            MoveC2();
                        }
                        else
                            MoveC4();

                    }
                }


                else if (GlobalValue.outhomec1 == false && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == true)
                {
                    // C2, C3 and C4 out. The index-26 rules chain C2 to C3 and C3 to C4.
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;

                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }


                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }


                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec3 == true)
                    {
                        MoveC3();
                    }

                    else if (GlobalValue.noC3 == 26 && GlobalValue.outhomec4 == true)
                    {
                        MoveC4();
                    }

                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else
                    {
                        // Same three-way maximum, with ties going to the earlier token.
                        if (GlobalValue.noC2 >= GlobalValue.noC3 && GlobalValue.noC2 >= GlobalValue.noC4)
                        {
                            MoveC2();
                        }

                        else if (GlobalValue.noC3 >= GlobalValue.noC4 && GlobalValue.noC3 >= GlobalValue.noC2)
                        {
                            MoveC3();
                        }
                        else
                            MoveC4();

                    }
                }

                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == false && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == true)
                {
                    // C1, C3 and C4 out. C1 on index 26 hands the move to C3, and C3 on index 26
                    // hands it to C4.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }

                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec3 == true)
                    {
                        MoveC3();
                    }

                    else if (GlobalValue.noC3 == 26 && GlobalValue.outhomec4 == true)
                    {
                        MoveC4();
                    }

                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else
                    {
                        if (GlobalValue.noC1 >= GlobalValue.noC3 && GlobalValue.noC1 >= GlobalValue.noC4)
                        {
                            MoveC1();
                        }

                        else if (GlobalValue.noC3 >= GlobalValue.noC4 && GlobalValue.noC3 >= GlobalValue.noC1)
                        {
                            MoveC3();
                        }
                        else
                            MoveC4();

                    }
                }


                else if (GlobalValue.outhomec1 == true && GlobalValue.outhomec2 == true && GlobalValue.outhomec3 == true && GlobalValue.outhomec4 == true)
                {
                    // All four out. The landing test, the three hand-overs (C1 to C2, C2 to C3, C3
                    // to C4), the chase test and the maximum run in that order.
                    targetC1 = GlobalValue.noC1 + GlobalValue.diceNo;
                    targetC2 = GlobalValue.noC2 + GlobalValue.diceNo;
                    targetC3 = GlobalValue.noC3 + GlobalValue.diceNo;
                    targetC4 = GlobalValue.noC4 + GlobalValue.diceNo;

                    if (targetC1 >= 12 && targetC1 <= 50)
                    {
                        diff1 = targetC1 - 13;
                    }
                    else if (targetC1 >= 0 && targetC1 <= 11)
                    {
                        diff1 = targetC1 + 39;
                    }


                    if (targetC2 >= 12 && targetC2 <= 50)
                    {
                        diff2 = targetC2 - 13;
                    }
                    else if (targetC2 >= 0 && targetC2 <= 11)
                    {
                        diff2 = targetC2 + 39;
                    }

                    if (targetC3 >= 12 && targetC3 <= 50)
                    {
                        diff3 = targetC3 - 13;
                    }
                    else if (targetC3 >= 0 && targetC3 <= 11)
                    {
                        diff3 = targetC3 + 39;
                    }

                    if (targetC4 >= 12 && targetC4 <= 50)
                    {
                        diff4 = targetC4 - 13;
                    }
                    else if (targetC4 >= 0 && targetC4 <= 11)
                    {
                        diff4 = targetC4 + 39;
                    }


                    if (diff1 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 == GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 == GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 == GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 == GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }

                    else if (GlobalValue.noC1 == 26 && GlobalValue.outhomec2 == true)
                    {
                        MoveC2();
                    }

                    else if (GlobalValue.noC2 == 26 && GlobalValue.outhomec3 == true)
                    {
                        MoveC3();
                    }

                    else if (GlobalValue.noC3 == 26 && GlobalValue.outhomec4 == true)
                    {
                        MoveC4();
                    }


                    else if (diff1 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff1 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff1 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff1 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC1();
                    }
                    else if (diff2 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff2 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff2 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff2 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC2();
                    }
                    else if (diff3 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff3 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff3 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff3 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC3();
                    }
                    else if (diff4 < GlobalValue.noP1 && !GlobalValue.centerHomeP1 || diff4 < GlobalValue.noP2 && !GlobalValue.centerHomeP2 || diff4 < GlobalValue.noP3 && !GlobalValue.centerHomeP3 || diff4 < GlobalValue.noP4 && !GlobalValue.centerHomeP4)
                    {
                        MoveC4();
                    }


                    else
                    {
                        // Four-way maximum, with ties going to the earlier token. With noC1 = 40,
                        // noC2 = 45, noC3 = 45 and noC4 = 12, C1 fails; C2 is the first token at
                        // least as high as every other, so C2 moves.
                        if (GlobalValue.noC1 >= GlobalValue.noC2 && GlobalValue.noC1 >= GlobalValue.noC3 && GlobalValue.noC1 >= GlobalValue.noC4)
                        {
                            MoveC1();
                        }

                        else if (GlobalValue.noC2 >= GlobalValue.noC3 && GlobalValue.noC2 >= GlobalValue.noC4 && GlobalValue.noC2 >= GlobalValue.noC1)
                        {
                            MoveC2();
                        }

                        else if (GlobalValue.noC3 >= GlobalValue.noC4 && GlobalValue.noC3 >= GlobalValue.noC1 && GlobalValue.noC3 >= GlobalValue.noC2)
                        {
                            MoveC3();
                        }
                        else
                            MoveC4();

                    }





                }








                // Raised in both paths, even when no token moved. Nothing in this class lowers
                // moveStop again, so later startTurn copies stay idle until it is cleared
                // elsewhere.
                GlobalValue.moveStop = true;
            }
               GlobalValue.moveStop = true;
        }
       
        // Started after any outcome, including a six and a turn where nothing moved. It checks for
        // captures and for the loss once the walk has had time to end.
        StartCoroutine(OutAndCheck());
    }


    /// <summary>
    /// Runs after the walk. It sends P1–P4 back when a computer token shares their square, ends the
    /// game when all four computer tokens are at 56, and otherwise ends the turn and may hand
    /// dicePlay4Player back.
    /// </summary>
    IEnumerator OutAndCheck()
    {
        // One tenth of a second per square, matching the pace of StepByStepC1–C4. A roll of 4 from
        // index 10 puts the token on its last square at 0.3 s, so the 0.4 s wait ends with it in
        // place. The 10f keeps this a float, since integer division would give 0 for every roll.
        float waittime = GlobalValue.diceNo / 10f;
        yield return new WaitForSeconds(waittime);
        // Every out token is checked, not only the one that moved, and each token can send home at
        // most one P token.
        if (GlobalValue.outhomec1)
        {
            OutC1();
        }
        if (GlobalValue.outhomec2)
        {
            OutC2();
        }
        if (GlobalValue.outhomec3)
        {
            OutC3();
        }
        if (GlobalValue.outhomec4)
        {
            OutC4();
        }
        // The loss check runs after the captures. Index 56 is reached only by an exact roll, since
        // MoveC1–MoveC4 refuse any roll that would pass it.
        if (GlobalValue.noC1 == 56 && GlobalValue.noC2 == 56 && GlobalValue.noC3 == 56 && GlobalValue.noC4 == 56)
        {
            // The panel appears 0.5 s later. ComputerTurn stays false meanwhile, so startTurn
            // begins no further computer turn.
            StartCoroutine(waitForPanel());
            GlobalValue.ComputerTurn = false;
            GlobalValue.PlayerTurn = false;
            OopsImg.SetActive(true);
            YouLostImg.SetActive(true);
            CongoImg.SetActive(false);
            YouWinImg.SetActive(false);
        }

        else
        {
            GlobalValue.ComputerTurn = false;
            // Restores the drawing order that startTurn raised to 1.
            GlobalValue.C1.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.C2.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.C3.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.C4.GetComponent<SpriteRenderer>().sortingOrder = 0;
            // waitCenterC1 clears outhomec1 0.6 s after a move, while this check runs after diceNo
            // / 10 s. A token that has just reached 56 can therefore still count as out here, and
            // it is scaled back as well.
            if (GlobalValue.outhomec1 || GlobalValue.centerHomeC1)
            {
                GlobalValue.C1.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);

            }
            if (GlobalValue.outhomec2 || GlobalValue.centerHomeC2)
            {
                GlobalValue.C2.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);

            }
            if (GlobalValue.outhomec3 || GlobalValue.centerHomeC3)
            {
                GlobalValue.C3.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);

            }
            if (GlobalValue.outhomec4 || GlobalValue.centerHomeC4)
            {
                GlobalValue.C4.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);

            }
            // When a six has raised stop, the human's dice is not handed back here.
            if (!GlobalValue.stop)
            {
                // waitForComputerPieceMove checks rollAgain and stop once more after 0.6 s. A
                // finish found by waitCenterC1–C4 in that time therefore still keeps
                // dicePlay4Player off.
                StartCoroutine(waitForComputerPieceMove());
            }


        }
    }



    /// <summary>
    /// The human's dice is enabled 0.6 s after the turn ends, unless a capture or a finish found
    /// meanwhile gives the computer another roll.
    /// </summary>
    IEnumerator waitForComputerPieceMove()
    {
        yield return new WaitForSeconds(0.6f);
        // If a capture in OutAndCheck starts wait at the same moment as this delay, both end
        // together. Whichever runs first, rollAgain is still raised or stop is already set, so the
        // dice is not handed back.
        if (!rollAgain && !GlobalValue.stop)
            GlobalValue.dicePlay4Player = true;
    }

    /// <summary>
    /// Sends home the first of P1–P4, in that order, that stands on C1's square while its
    /// safeZonePn flag is false.
    /// </summary>
    void OutC1()
    {
        if(GlobalValue.C1.transform.position == GlobalValue.P1.transform.position && !GlobalValue.safeZoneP1)
        {
            // StartCoroutine runs OutP1 up to its first yield at once, so its loop reads noP1
            // before the next line sets it to -1. Setting noP1 first would leave the loop nothing
            // to walk, and P1 would not move.
            StartCoroutine(OutP1());
            // -1 is the same index that ComputerSix looks for before entering a C token.
            GlobalValue.noP1 = -1;
            GlobalValue.outhomep1 = false;
            // A send-home starts the same extra-roll delay that a six does.
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C1.transform.position == GlobalValue.P2.transform.position && !GlobalValue.safeZoneP2)
        {
            // Tested only when C1 is not on an unprotected P1. Because of the else chain, two P
            // tokens sharing the square send home only the first.
            StartCoroutine(OutP2());
            GlobalValue.noP2 = -1;
            GlobalValue.outhomep2 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C1.transform.position == GlobalValue.P3.transform.position && !GlobalValue.safeZoneP3)
        {
            StartCoroutine(OutP3());
            GlobalValue.noP3 = -1;
            GlobalValue.outhomep3 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C1.transform.position == GlobalValue.P4.transform.position && !GlobalValue.safeZoneP4)
        {
            StartCoroutine(OutP4());
            GlobalValue.noP4 = -1;
            GlobalValue.outhomep4 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }
    }

    /// <summary>
    /// Same as OutC1 for C2.
    /// </summary>
    void OutC2()
    {
        if (GlobalValue.C2.transform.position == GlobalValue.P1.transform.position && !GlobalValue.safeZoneP1)
        {
            StartCoroutine(OutP1());
            GlobalValue.noP1 = -1;
            GlobalValue.outhomep1 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C2.transform.position == GlobalValue.P2.transform.position && !GlobalValue.safeZoneP2)
        {
            StartCoroutine(OutP2());
            GlobalValue.noP2 = -1;
            GlobalValue.outhomep2 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C2.transform.position == GlobalValue.P3.transform.position && !GlobalValue.safeZoneP3)
        {
            StartCoroutine(OutP3());
            GlobalValue.noP3 = -1;
            GlobalValue.outhomep3 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C2.transform.position == GlobalValue.P4.transform.position && !GlobalValue.safeZoneP4)
        {
            StartCoroutine(OutP4());
            GlobalValue.noP4 = -1;
            GlobalValue.outhomep4 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }
    }

    /// <summary>
    /// Same as OutC1 for C3.
    /// </summary>
    void OutC3()
    {
        if (GlobalValue.C3.transform.position == GlobalValue.P1.transform.position && !GlobalValue.safeZoneP1)
        {
            StartCoroutine(OutP1());
            GlobalValue.noP1 = -1;
            GlobalValue.outhomep1 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C3.transform.position == GlobalValue.P2.transform.position && !GlobalValue.safeZoneP2)
        {
            StartCoroutine(OutP2());
            GlobalValue.noP2 = -1;
            GlobalValue.outhomep2 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C3.transform.position == GlobalValue.P3.transform.position && !GlobalValue.safeZoneP3)
        {
            StartCoroutine(OutP3());
            GlobalValue.noP3 = -1;
            GlobalValue.outhomep3 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C3.transform.position == GlobalValue.P4.transform.position && !GlobalValue.safeZoneP4)
        {
            StartCoroutine(OutP4());
            GlobalValue.noP4 = -1;
            GlobalValue.outhomep4 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }
    }

    /// <summary>
    /// Same as OutC1 for C4.
    /// </summary>
    void OutC4()
    {
        if (GlobalValue.C4.transform.position == GlobalValue.P1.transform.position && !GlobalValue.safeZoneP1)
        {
            StartCoroutine(OutP1());
            GlobalValue.noP1 = -1;
            GlobalValue.outhomep1 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C4.transform.position == GlobalValue.P2.transform.position && !GlobalValue.safeZoneP2)
        {
            StartCoroutine(OutP2());
            GlobalValue.noP2 = -1;
            GlobalValue.outhomep2 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C4.transform.position == GlobalValue.P3.transform.position && !GlobalValue.safeZoneP3)
        {
            StartCoroutine(OutP3());
            GlobalValue.noP3 = -1;
            GlobalValue.outhomep3 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }

        else if (GlobalValue.C4.transform.position == GlobalValue.P4.transform.position && !GlobalValue.safeZoneP4)
        {
            StartCoroutine(OutP4());
            GlobalValue.noP4 = -1;
            GlobalValue.outhomep4 = false;
            StartCoroutine(wait());
            GlobalValue.moveStop = true;
            computer_out.Play();
        }
    }


    /// <summary>
    /// Plays a roll of six. If any token is at index -1, the lowest-numbered one is entered.
    /// Otherwise the first out token in the order C1 to C4 moves by six, or, if the six does not
    /// fit, passes the roll to the next out token through MoveCn. The landing and chase rules of
    /// Computer_Move are not used here.
    /// </summary>
    void ComputerSix()
    {
        if (GlobalValue.noC1 == -1)
        {
            moveingAudio.Play();
            // The entered token is placed directly on startPosC, not walked. Index 0 is that
            // square, and pointsC[0] is the square after it.
            GlobalValue.C1.transform.position = GlobalValue.startPosC;
            GlobalValue.outhomec1 = true;
            GlobalValue.noC1 = 0;
            GlobalValue.moveStop = true;
        }

        else if(GlobalValue.noC2 == -1)
        {
            moveingAudio.Play();
            GlobalValue.C2.transform.position = GlobalValue.startPosC;
            GlobalValue.outhomec2 = true;
            GlobalValue.noC2 = 0;
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC3 == -1)
        {
            moveingAudio.Play();
            GlobalValue.C3.transform.position = GlobalValue.startPosC;
            GlobalValue.outhomec3 = true;
            GlobalValue.noC3 = 0;
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC4 == -1)
        {
            moveingAudio.Play();
            GlobalValue.C4.transform.position = GlobalValue.startPosC;
            GlobalValue.outhomec4 = true;
            GlobalValue.noC4 = 0;
            GlobalValue.moveStop = true;
        }






        else if (GlobalValue.outhomec1 == true)
        {

            

            // From index 0, a six reaches 6, so no finish check is started.
            if (GlobalValue.noC1 == 0)
            {
                GlobalValue.noC1 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC1());
            }


            else if (GlobalValue.noC1 <= 50)
            {
                // Any index up to 50 takes the full six and reaches at most 56, so the finish is
                // checked 0.6 s later.
                GlobalValue.noC1 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC1());
                StartCoroutine(waitCenterC1());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.noC1 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC1)
            {
                GlobalValue.noC1 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC1());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.outhomec2 == true)
            {
                // C1 cannot use the six, so the next out token in the order C2, C3, C4 is tried.
                // MoveC2 applies its own fit test and may pass the roll on again.
                MoveC2();
            }
            else if (GlobalValue.outhomec3 == true)
            {
                MoveC3();
            }
            else if (GlobalValue.outhomec4 == true)
            {
                MoveC4();
            }
            // Raised whichever branch ran, even when no token could move.
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomec2 == true)
        {

            

            // C2 is the first out token: the same steps as for C1, with hand-over order C3, C4,
            // C1.
            if (GlobalValue.noC2 == 0)
            {
                GlobalValue.noC2 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC2());
            }


            else if (GlobalValue.noC2 <= 50)
            {
                GlobalValue.noC2 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC2());
                StartCoroutine(waitCenterC2());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.noC2 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC2)
            {
                GlobalValue.noC2 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC2());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.outhomec3 == true)
            {
                MoveC3();
            }
            else if (GlobalValue.outhomec4 == true)
            {
                MoveC4();
            }
            else if (GlobalValue.outhomec1 == true)
            {
                MoveC1();
            }
            GlobalValue.moveStop = true;

        }

        else if (GlobalValue.outhomec3 == true)
        {

           

            // C3 is the first out token: hand-over order C4, C1, C2.
            if (GlobalValue.noC3 == 0)
            {
                GlobalValue.noC3 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC3());
            }


            else if (GlobalValue.noC3 <= 50)
            {
                GlobalValue.noC3 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC3());
                StartCoroutine(waitCenterC3());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.noC3 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC3)
            {
                GlobalValue.noC3 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC3());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.outhomec4 == true)
            {
                MoveC4();
            }
            else if (GlobalValue.outhomec1 == true)
            {
                MoveC1();
            }
            else if (GlobalValue.outhomec2 == true)
            {
                MoveC2();
            }
            GlobalValue.moveStop = true;

        }

        else if (GlobalValue.outhomec4 == true)
        {

            // C4 is the first out token: hand-over order C1, C2, C3.
            if (GlobalValue.noC4 == 0)
            {
                GlobalValue.noC4 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC4());
            }


            else if (GlobalValue.noC4 <= 50)
            {
                GlobalValue.noC4 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC4());
                StartCoroutine(waitCenterC4());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.noC4 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC4)
            {
                GlobalValue.noC4 += GlobalValue.diceNo;
                StartCoroutine(StepByStepC4());
                GlobalValue.moveStop = true;
            }
            else if (GlobalValue.outhomec1 == true)
            {
                MoveC1();
            }
            else if (GlobalValue.outhomec2 == true)
            {
                MoveC2();
            }
            else if (GlobalValue.outhomec3 == true)
            {
                MoveC3();
            }
            GlobalValue.moveStop = true;
        }

        
        // Started on every six, even when nothing moved, so rollAgain is raised for 0.6 s and stop
        // is set after it. OutAndCheck also waits 0.6 s for a six and may run before stop is set;
        // in that case waitForComputerPieceMove checks 0.6 s later and finds stop raised.
        StartCoroutine(wait());
        GlobalValue.moveStop = true;
    }

    /// <summary>
    /// Shared delay used after captures, finishes and sixes. rollAgain is raised for the delay and
    /// stop after it; the human's dice is handed back only while neither is raised.
    /// </summary>
    IEnumerator wait()
    {
        // Raised before the delay, so that waitForComputerPieceMove, if it checks during these 0.6
        // s, leaves dicePlay4Player off even though stop is not yet set.
        rollAgain = true;
        yield return new WaitForSeconds(0.6f);
        // Nothing in this class lowers stop again. While it stays raised, OutAndCheck does not
        // start waitForComputerPieceMove.
        GlobalValue.stop = true;
        // Turns dicePlay4Player off even if it was turned on during the delay.
        GlobalValue.dicePlay4Player = false;
        rollAgain = false;
    }

    /// <summary>
    /// Moves C1 by the roll if it fits. Otherwise the move is handed to another token that is out
    /// and can use the roll.
    /// </summary>
    void MoveC1()
    {
        // Any position up to 50 accepts the full roll. From 50, the largest roll of 6 reaches
        // exactly 56, so the finish is checked on this branch too.
        if (GlobalValue.noC1 <= 50)
        {
            // noC1 is raised before StepByStepC1 starts, because the walk rebuilds its first
            // square as noC1 - diceNo + 1.
            GlobalValue.noC1 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC1());
            // Checks 0.6 s later whether this move ended on 56.
            StartCoroutine(waitCenterC1());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC1 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC1)
        {
            // A token past 50 moves only on a roll that lands on 56 or before. From 53, a roll of
            // 3 reaches 56 and a roll of 4 is refused.
            GlobalValue.noC1 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC1());
            StartCoroutine(waitCenterC1());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.outhomec2 == true && GlobalValue.noC2 + GlobalValue.diceNo <= 56)
        {
            // The guard noC2 + diceNo <= 56 is exactly the fit test MoveC2 applies, so C2 always
            // moves and the hand-over stops after one step. If no out token can use the roll,
            // MoveC1 does nothing and the turn passes without a move.
            MoveC2();
        }
        else if (GlobalValue.outhomec3 == true && GlobalValue.noC3 + GlobalValue.diceNo <= 56)
        {
            MoveC3();
        }
        else if (GlobalValue.outhomec4 == true && GlobalValue.noC4 + GlobalValue.diceNo <= 56)
        {
            MoveC4();
        }

    }

    /// <summary>
    /// Walks C1 one square at a time up to noC1, playing moveingAudio on each square, with 0.1 s
    /// between squares.
    /// </summary>
    IEnumerator StepByStepC1()
    {
        // The start is rebuilt from the already raised noC1. From 10 with a roll of 4, noC1 is 14
        // and i runs from 11 to 14, visiting pointsC[10] to pointsC[13].
        for (int i = GlobalValue.noC1 - GlobalValue.diceNo + 1; i <= GlobalValue.noC1; i++)
        {
            moveingAudio.Play();
            GlobalValue.C1.transform.position = pointsC[i - 1].transform.position;
            // The first square is set at once and the last one (diceNo - 1) × 0.1 s later, which
            // OutAndCheck's diceNo / 10 wait covers.
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Waits long enough for a six to finish walking (its last square comes at 0.5 s). If C1 then
    /// stands on 56, it spawns Center_particle there, plays computer_center and starts wait, as a
    /// capture does.
    /// </summary>
    IEnumerator waitCenterC1()
    {
        yield return new WaitForSeconds(0.6f);
        if (GlobalValue.noC1 == 56)
        {
            Instantiate(Center_particle, GlobalValue.C1.transform.position, Quaternion.identity);
            computer_center.Play();
            // Clearing outhomec1 removes C1 from later choices in Computer_Move, ComputerSix,
            // OutAndCheck and the hand-overs, while noC1 stays 56 for the loss check.
            GlobalValue.outhomec1 = false;

            StartCoroutine(wait());
        }
    }

    /// <summary>
    /// Same as MoveC1 for C2, with hand-over order C3, C4, C1.
    /// </summary>
    void MoveC2()
    {
        if (GlobalValue.noC2 <= 50)
        {
            GlobalValue.noC2 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC2());
            StartCoroutine(waitCenterC2());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC2 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC2)
        {
            GlobalValue.noC2 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC2());
            StartCoroutine(waitCenterC2());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.outhomec3 == true && GlobalValue.noC3 + GlobalValue.diceNo <= 56)
        {
            MoveC3();
        }
        else if (GlobalValue.outhomec4 == true && GlobalValue.noC4 + GlobalValue.diceNo <= 56)
        {
            MoveC4();
        }
        else if (GlobalValue.outhomec1 == true && GlobalValue.noC1 + GlobalValue.diceNo <= 56)
        {
            MoveC1();
        }
    }

    /// <summary>
    /// Same walk as StepByStepC1, for C2.
    /// </summary>
    IEnumerator StepByStepC2()
    {
        for (int i = GlobalValue.noC2 - GlobalValue.diceNo + 1; i <= GlobalValue.noC2; i++)
        {
            moveingAudio.Play();
            GlobalValue.C2.transform.position = pointsC[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Same finish check as waitCenterC1, for C2.
    /// </summary>
    IEnumerator waitCenterC2()
    {
        yield return new WaitForSeconds(0.6f);
        if (GlobalValue.noC2 == 56)
        {
            Instantiate(Center_particle, GlobalValue.C2.transform.position, Quaternion.identity);
            computer_center.Play();
            GlobalValue.outhomec2 = false;

            StartCoroutine(wait());
        }
    }

    /// <summary>
    /// Same as MoveC1 for C3, with hand-over order C4, C1, C2.
    /// </summary>
    void MoveC3()
    {
        if (GlobalValue.noC3 <= 50)
        {
            GlobalValue.noC3 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC3());
            StartCoroutine(waitCenterC3());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC3 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC3)
        {
            GlobalValue.noC3 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC3());
            StartCoroutine(waitCenterC3());
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomec4 == true && GlobalValue.noC4 + GlobalValue.diceNo <= 56)
        {
            MoveC4();
        }
        else if (GlobalValue.outhomec1 == true && GlobalValue.noC1 + GlobalValue.diceNo <= 56)
        {
            MoveC1();
        }
        else if (GlobalValue.outhomec2 == true && GlobalValue.noC2 + GlobalValue.diceNo <= 56)
        {
            MoveC2();
        }
    }

    /// <summary>
    /// Same walk as StepByStepC1, for C3.
    /// </summary>
    IEnumerator StepByStepC3()
    {
        for (int i = GlobalValue.noC3 - GlobalValue.diceNo + 1; i <= GlobalValue.noC3; i++)
        {
            moveingAudio.Play();
            GlobalValue.C3.transform.position = pointsC[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Same finish check as waitCenterC1, for C3.
    /// </summary>
    IEnumerator waitCenterC3()
    {
        yield return new WaitForSeconds(0.6f);
        if (GlobalValue.noC3 == 56)
        {
            Instantiate(Center_particle, GlobalValue.C3.transform.position, Quaternion.identity);
            computer_center.Play();
            GlobalValue.outhomec3 = false;

            StartCoroutine(wait());
        }
    }

    /// <summary>
    /// Same as MoveC1 for C4. The hand-over order is C1, C2, C3. The turn ends if none of them can
    /// use the roll.
    /// </summary>
    void MoveC4()
    {
        if (GlobalValue.noC4 <= 50)
        {
            GlobalValue.noC4 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC4());
            StartCoroutine(waitCenterC4());
            GlobalValue.moveStop = true;
        }

        else if (GlobalValue.noC4 > 50 && GlobalValue.diceNo <= 56 - GlobalValue.noC4)
        {
            GlobalValue.noC4 += GlobalValue.diceNo;
            StartCoroutine(StepByStepC4());
            StartCoroutine(waitCenterC4());
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomec1 == true && GlobalValue.noC1 + GlobalValue.diceNo <= 56)
        {
            MoveC1();
        }
        else if (GlobalValue.outhomec2 == true && GlobalValue.noC2 + GlobalValue.diceNo <= 56)
        {
            MoveC2();
        }
        else if (GlobalValue.outhomec3 == true && GlobalValue.noC3 + GlobalValue.diceNo <= 56)
        {
            MoveC3();
        }

        else
        {
            // Only MoveC4 has this last case. When no out token can use the roll, the turn ends
            // with no move, and Computer_Move still starts OutAndCheck afterwards.
            GlobalValue.ComputerTurn = false;
        }
    }

    /// <summary>
    /// Same walk as StepByStepC1, for C4.
    /// </summary>
    IEnumerator StepByStepC4()
    {
        for (int i = GlobalValue.noC4 - GlobalValue.diceNo + 1; i <= GlobalValue.noC4; i++)
        {
            moveingAudio.Play();
            GlobalValue.C4.transform.position = pointsC[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Same finish check as waitCenterC1, for C4.
    /// </summary>
    IEnumerator waitCenterC4()
    {
        yield return new WaitForSeconds(0.6f);
        if (GlobalValue.noC4 == 56)
        {
            Instantiate(Center_particle, GlobalValue.C4.transform.position, Quaternion.identity);
            computer_center.Play();
            GlobalValue.outhomec4 = false;

            StartCoroutine(wait());
        }
    }


    /// <summary>
    /// Shows the loss panel 0.5 s after OutAndCheck finds all four computer tokens on 56.
    /// </summary>
    IEnumerator waitForPanel()
    {
        yield return new WaitForSeconds(0.5f);
        // The Lose count is raised only while WinPanel is still hidden. A later call after the
        // panel is up refreshes the texts without counting again.
        if (!WinPanel.activeSelf)
            PlayerPrefs.SetInt("Lose", PlayerPrefs.GetInt("Lose") + 1);
        WinPanel.SetActive(true);
        CongoTxt.text = "You Lost";
        // GetInt returns 0 for a Win key that was never written.
        win_txt.text = PlayerPrefs.GetInt("Win").ToString();
        lose_txt.text = PlayerPrefs.GetInt("Lose").ToString();
    }

    /// <summary>
    /// Walks P1 backwards along pointsP from its old index down to 1, at 0.02 s per square, and
    /// then onto atHomeP1.
    /// </summary>
    IEnumerator OutP1()
    {
        // noP1 is read only once, when the loop starts; OutC1–OutC4 rely on this by starting this
        // coroutine before they set noP1 to -1. From noP1 = 3 it visits pointsP[2], then
        // pointsP[1], then pointsP[0], which is replaced at once by atHomeP1. If noP1 is 0 or
        // less, the loop body never runs.
        for (int i = GlobalValue.noP1; i > 0; i--)
        {

            GlobalValue.P1.transform.position = pointsP[i - 1].transform.position;
            // On the last pass the token moves to its home square in the same frame, so pointsP[0]
            // is never shown.
            if (i == 1)
            {
                GlobalValue.P1.transform.position = GlobalValue.atHomeP1;
            }
            yield return new WaitForSeconds(0.02f);
        }

    }

    /// <summary>
    /// Same as OutP1 for P2.
    /// </summary>
    IEnumerator OutP2()
    {
        for (int i = GlobalValue.noP2; i > 0; i--)
        {

            GlobalValue.P2.transform.position = pointsP[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.P2.transform.position = GlobalValue.atHomeP2;
            }
            yield return new WaitForSeconds(0.02f);
        }

    }

    /// <summary>
    /// Same as OutP1 for P3.
    /// </summary>
    IEnumerator OutP3()
    {
        for (int i = GlobalValue.noP3; i > 0; i--)
        {

            GlobalValue.P3.transform.position = pointsP[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.P3.transform.position = GlobalValue.atHomeP3;
            }
            yield return new WaitForSeconds(0.02f);
        }

    }

    /// <summary>
    /// Same as OutP1 for P4.
    /// </summary>
    IEnumerator OutP4()
    {
        for (int i = GlobalValue.noP4; i > 0; i--)
        {

            GlobalValue.P4.transform.position = pointsP[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.P4.transform.position = GlobalValue.atHomeP4;
            }
            yield return new WaitForSeconds(0.02f);
        }

    }


}
