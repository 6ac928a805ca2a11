/*
 * Runs the human side of a Ludo board against C pieces. Each frame it shows the pieces of the
 * colour saved under ColorSelect, and a mouse raycast with GlobalValue.diceNo decides which piece
 * moves. The piece walks square by square along pointsP, and any C piece it lands on is sent back
 * along pointsC. All game state lives in static GlobalValue fields: noP1 to noP4 count squares
 * from the start (-1 before being brought out, 0 on startPosP, 56 in the centre), and PlayerTurn,
 * moveStop, pause, dicePlay4Player and stop pass control between Update, Player_Move and the timed
 * coroutines. Coroutines resuming 0.7 s after a move test captures, the centre and a win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// piece1 gets the chosen colour's sprite in Update, and ludo_board is turned to match that
    /// colour.
    /// </summary>
    public GameObject dice, piece1, ludo_board;

    /// <summary>
    /// Indexed by ColorSelect minus one, so a ColorSelect of 1 uses entry 0 and a ColorSelect of 4
    /// uses entry 3; the array needs at least four entries.
    /// </summary>
    public Sprite[] colorsPiece1;

    /// <summary>
    /// Shown when Escape is pressed, unless VsCompPanel is active.
    /// </summary>
    public GameObject QuitPanel;
    /// <summary>
    /// While active, it keeps Escape from opening QuitPanel.
    /// </summary>
    public GameObject VsCompPanel;
    /// <summary>
    /// Opened by waitForPanel once all four human pieces have reached square 56.
    /// </summary>
    public GameObject WinPanel;
    public Text CongoTxt;

    /// <summary>
    /// Four pieces per colour. Update reads indices 0 to 3 of each array and copies the active
    /// colour's pieces into GlobalValue.P1 to P4 in that order.
    /// </summary>
    public GameObject[] player_y,
        player_g,
        player_r,
        player_b;

    /// <summary>
    /// Refreshed every frame in Update from a zero-length raycast at the mouse, so it holds the 2D
    /// collider under the cursor, if there is one. Player_Move and PlayerSix read its tag.
    /// </summary>
    RaycastHit2D hitDemo;
    /// <summary>
    /// Track squares for the human pieces: square n, from 1 to 56, sits at pointsP[n - 1], so at
    /// least 56 entries are needed. Square 0 is GlobalValue.startPosP instead.
    /// </summary>
    public GameObject[] pointsP;
    /// <summary>
    /// Track squares for the C pieces, read backwards by OutC1 to OutC4 with the same n - 1
    /// indexing as pointsP.
    /// </summary>
    public GameObject[] pointsC;

    /// <summary>
    /// Spawned at (0, -16, 0), tilted -45° about x, when the human wins.
    /// </summary>
    public GameObject Rockets;
    /// <summary>
    /// Seeds the Win count in Start. Nothing in this class assigns it, so it keeps the int default
    /// of 0.
    /// </summary>
    int defultVal;
    /// <summary>
    /// Filled by waitForPanel from the saved Win and Lose counts.
    /// </summary>
    public Text win_txt, lose_txt;
    /// <summary>
    /// Copy of ColorSelect, read again every frame.
    /// </summary>
    int player_color;

    /// <summary>
    /// The four result images are set on a win: CongoImg and YouWinImg shown, OopsImg and
    /// YouLostImg hidden.
    /// </summary>
    public GameObject CongoImg;
    public GameObject YouWinImg;
    public GameObject OopsImg;
    public GameObject YouLostImg;
    /// <summary>
    /// Spawned at a piece's position when it reaches square 56.
    /// </summary>
    public GameObject Center_particle;
    /// <summary>
    /// Played on each square of a walk and when a piece is brought out on a six.
    /// </summary>
    public AudioSource movingAudio;
    public AudioSource player_center;
    public AudioSource player_out;
    public AudioSource win;

    // Use this for initialization
    void Start()
    {
        // Creates the Win counter only when it is missing, so counts saved in earlier sessions are
        // kept; waitForPanel adds to it later.
        if (!PlayerPrefs.HasKey("Win"))
        {
            PlayerPrefs.SetInt("Win", defultVal);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Escape opens QuitPanel unless VsCompPanel is showing. Any object tagged dice(cloneComp)
        // is destroyed first.
        if (Input.GetKeyDown(KeyCode.Escape) && !VsCompPanel.activeSelf)
        {
            Destroy(GameObject.FindGameObjectWithTag("dice(cloneComp)"));
            QuitPanel.SetActive(true);
        }

        // ColorSelect is read and the piece set rebuilt every frame, not once in Start, so a new
        // saved value shows on the next frame. The same pointsP track and startPosP serve every
        // colour, so only the board rotation, the piece sprite and the active set change with it.
        // A value outside 1 to 4 changes nothing here, and GlobalValue.P1 to P4 keep what they
        // held.
        player_color = PlayerPrefs.GetInt("ColorSelect");

        if (player_color == 1)
        {
            // Colour 1 turns the board 90° about z and uses player_b. Colours 2, 3 and 4 use 180°,
            // 270° and 0° with player_r, player_g and player_y.
            ludo_board.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 90);
            piece1.GetComponent<Image>().sprite = colorsPiece1[0];
            // Exactly one colour set stays active; the other three are hidden again on every
            // frame.
            for (int i = 0; i < 4; i++)
            {
                player_b[i].SetActive(true);
                player_y[i].SetActive(false);
                player_r[i].SetActive(false);
                player_g[i].SetActive(false);
            }
            // The rest of the class reaches the pieces only through GlobalValue.P1 to P4, so these
            // assignments decide which objects every later step moves, scales and compares.
            GlobalValue.P1 = player_b[0];
            GlobalValue.P2 = player_b[1];
            GlobalValue.P3 = player_b[2];
            GlobalValue.P4 = player_b[3];
        }
        else if (player_color == 2)
        {
            ludo_board.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 180);
            piece1.GetComponent<Image>().sprite = colorsPiece1[1];
            for (int i = 0; i < 4; i++)
            {
                player_r[i].SetActive(true);
                player_b[i].SetActive(false);
                player_g[i].SetActive(false);
                player_y[i].SetActive(false);
            }
            GlobalValue.P1 = player_r[0];
            GlobalValue.P2 = player_r[1];
            GlobalValue.P3 = player_r[2];
            GlobalValue.P4 = player_r[3];
        }
        else if (player_color == 3)
        {
            ludo_board.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 270);
            piece1.GetComponent<Image>().sprite = colorsPiece1[2];
            for (int i = 0; i < 4; i++)
            {
                player_g[i].SetActive(true);
                player_r[i].SetActive(false);
                player_y[i].SetActive(false);
                player_b[i].SetActive(false);
            }
            GlobalValue.P1 = player_g[0];
            GlobalValue.P2 = player_g[1];
            GlobalValue.P3 = player_g[2];
            GlobalValue.P4 = player_g[3];
        }
        else if (player_color == 4)
        {
            ludo_board.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 0);
            piece1.GetComponent<Image>().sprite = colorsPiece1[3];
            for (int i = 0; i < 4; i++)
            {
                player_y[i].SetActive(true);
                player_g[i].SetActive(false);
                player_b[i].SetActive(false);
                player_r[i].SetActive(false);
            }
            GlobalValue.P1 = player_y[0];
            GlobalValue.P2 = player_y[1];
            GlobalValue.P3 = player_y[2];
            GlobalValue.P4 = player_y[3];
        }



        // A Physics2D raycast with a zero direction only finds a collider lying at the cursor's
        // world point. With none there, hitDemo.transform is null, which Player_Move checks before
        // any tag is read.
        hitDemo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        // While the human may act, all four pieces are drawn on sorting order 1 and those out on
        // the board are enlarged to 1.2. Pieces at home or in the centre keep their scale. The end
        // of the turn sets order 0 and scale 1 again.
        if (GlobalValue.PlayerTurn && !GlobalValue.moveStop)
        {
            GlobalValue.P1.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.P2.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.P3.GetComponent<SpriteRenderer>().sortingOrder = 1;
            GlobalValue.P4.GetComponent<SpriteRenderer>().sortingOrder = 1;
            if (GlobalValue.outhomep1) GlobalValue.P1.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
            if (GlobalValue.outhomep2) GlobalValue.P2.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
            if (GlobalValue.outhomep3) GlobalValue.P3.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
            if (GlobalValue.outhomep4) GlobalValue.P4.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
            // Player_Move is called on every frame until it sets moveStop or clears PlayerTurn, so
            // a click is caught on whichever frame it happens.
            Player_Move();
        }
        // A piece counts as safe on any of the four star squares or any of the four colour start
        // squares, and is unsafe everywhere else. Unity's Vector3 == allows only a difference of
        // about 1e-5, so a piece pushed 0.1 aside while sharing a square no longer matches.
        if (GlobalValue.P1.transform.position == GlobalValue.star1Pos || GlobalValue.P1.transform.position == GlobalValue.star2Pos ||
             GlobalValue.P1.transform.position == GlobalValue.star3Pos || GlobalValue.P1.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneP1 = true;
        }
        else if (GlobalValue.P1.transform.position == GlobalValue.startPosY || GlobalValue.P1.transform.position == GlobalValue.startPosG ||
                  GlobalValue.P1.transform.position == GlobalValue.startPosB || GlobalValue.P1.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneP1 = true;
        }
        else
        {
            GlobalValue.safeZoneP1 = false;
        }//Player 1

        // The same star-or-start test is repeated below for P2, P3 and P4, each writing its own
        // flag every frame, whether the piece is out or not.
        if (GlobalValue.P2.transform.position == GlobalValue.star1Pos || GlobalValue.P2.transform.position == GlobalValue.star2Pos ||
            GlobalValue.P2.transform.position == GlobalValue.star3Pos || GlobalValue.P2.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneP2 = true;
        }
        else if (GlobalValue.P2.transform.position == GlobalValue.startPosY || GlobalValue.P2.transform.position == GlobalValue.startPosG ||
                 GlobalValue.P2.transform.position == GlobalValue.startPosB || GlobalValue.P2.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneP2 = true;
        }
        else
        {
            GlobalValue.safeZoneP2 = false;
        }//Player 2

        if (GlobalValue.P3.transform.position == GlobalValue.star1Pos || GlobalValue.P3.transform.position == GlobalValue.star2Pos ||
            GlobalValue.P3.transform.position == GlobalValue.star3Pos || GlobalValue.P3.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneP3 = true;
        }
        else if (GlobalValue.P3.transform.position == GlobalValue.startPosY || GlobalValue.P3.transform.position == GlobalValue.startPosG ||
                 GlobalValue.P3.transform.position == GlobalValue.startPosB || GlobalValue.P3.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneP3 = true;
        }
        else
        {
            GlobalValue.safeZoneP3 = false;
        }//Player 3

        if (GlobalValue.P4.transform.position == GlobalValue.star1Pos || GlobalValue.P4.transform.position == GlobalValue.star2Pos ||
            GlobalValue.P4.transform.position == GlobalValue.star3Pos || GlobalValue.P4.transform.position == GlobalValue.star4Pos)
        {
            GlobalValue.safeZoneP4 = true;
        }
        else if (GlobalValue.P4.transform.position == GlobalValue.startPosY || GlobalValue.P4.transform.position == GlobalValue.startPosG ||
                 GlobalValue.P4.transform.position == GlobalValue.startPosB || GlobalValue.P4.transform.position == GlobalValue.startPosR)
        {
            GlobalValue.safeZoneP4 = true;
        }
        else
        {
            GlobalValue.safeZoneP4 = false;
        }//Player 4


        // While no move is under way, pieces that share a square are spread along x: P1 by -0.1,
        // P3 by +0.1 and P4 by +0.2, while P2 is rewritten with its own coordinates and so stays
        // put. The offsets differ, so no two stacked pieces end up on the same point.
        if (!GlobalValue.moveStop)
        {
            if (GlobalValue.outhomep1)
            {
                /*P1 and compare p2,p3,p4************************************************************************************/
                if (GlobalValue.P1.transform.position == GlobalValue.P2.transform.position)
                {
                    // Example: with P1 and P2 both at x 2, P1 is written with x 1.9 and P2 with x
                    // 2. After that the two positions no longer compare equal.
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P2.transform.position && GlobalValue.P1.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                        GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x,
                        GlobalValue.P2.transform.position.y,
                                                        GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                        GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P3.transform.position && GlobalValue.P1.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                        GlobalValue.P1.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                        GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                        GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P2.transform.position && GlobalValue.P1.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                     GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                        GlobalValue.P2.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                        GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P1.transform.position == GlobalValue.P2.transform.position && GlobalValue.P1.transform.position == GlobalValue.P3.transform.position &&
                        GlobalValue.P1.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                        GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                  GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                        GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                        GlobalValue.P4.transform.position.z);
                }
                else if (!GlobalValue.pause)
                {
                    // With no other piece on P1's square and pause clear, P1 is put back on the
                    // point its count names: startPosP for 0, otherwise pointsP[noP1 - 1]. This
                    // undoes an earlier spreading offset once the other piece has left. Example:
                    // noP1 = 12 puts it at pointsP[11].
                    if (GlobalValue.noP1 == 0)
                    {
                        GlobalValue.P1.transform.localPosition = GlobalValue.startPosP;
                    }
                    else
                    {
                        GlobalValue.P1.transform.localPosition = pointsP[GlobalValue.noP1 - 1].transform.position;
                    }
                }
            }
            // P2's block uses the same per-piece offsets as P1's, then snaps P2 to startPosP or to
            // pointsP[noP2 - 1].
            if (GlobalValue.outhomep2)
            {
                /*P2 and compare p1,p3,p4**************************************************************************************/
                if (GlobalValue.P2.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                          GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                        GlobalValue.P2.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x,
                        GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P4.transform.position && GlobalValue.P2.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P3.transform.position && GlobalValue.P2.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P1.transform.position && GlobalValue.P2.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                          GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P2.transform.position == GlobalValue.P1.transform.position && GlobalValue.P2.transform.position == GlobalValue.P3.transform.position &&
                        GlobalValue.P2.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f,
                        GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f,
                        GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f,
                        GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (!GlobalValue.pause)
                {
                    if (GlobalValue.noP2 == 0)
                    {
                        GlobalValue.P2.transform.localPosition = GlobalValue.startPosP;
                    }
                    else
                    {
                        GlobalValue.P2.transform.localPosition = pointsP[GlobalValue.noP2 - 1].transform.position;
                    }
                }

            }
            // P3 gets the same treatment, snapping to startPosP or to pointsP[noP3 - 1] when it is
            // alone and pause is clear.
            if (GlobalValue.outhomep3)
            {
                /*P3 and compare p1,p2,p4********************************************************************/
                if (GlobalValue.P3.transform.position == GlobalValue.P2.transform.position)
                {
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y
                        , GlobalValue.P3.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                            GlobalValue.P2.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P2.transform.position && GlobalValue.P3.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P1.transform.position && GlobalValue.P3.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P2.transform.position && GlobalValue.P3.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P3.transform.position == GlobalValue.P2.transform.position && GlobalValue.P3.transform.position == GlobalValue.P1.transform.position &&
                        GlobalValue.P3.transform.position == GlobalValue.P4.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (!GlobalValue.pause)
                {
                    if (GlobalValue.noP3 == 0)
                    {
                        GlobalValue.P3.transform.localPosition = GlobalValue.startPosP;
                    }
                    else
                    {
                        GlobalValue.P3.transform.localPosition = pointsP[GlobalValue.noP3 - 1].transform.position;
                    }
                }
            }
            // P4 gets the same treatment, snapping to startPosP or to pointsP[noP4 - 1] when it is
            // alone and pause is clear.
            if (GlobalValue.outhomep4)
            {
                /*P4 and compare p1,p2,p3*********************************************************/
                if (GlobalValue.P4.transform.position == GlobalValue.P2.transform.position)
                {
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P2.transform.position && GlobalValue.P4.transform.position == GlobalValue.P3.transform.position)
                {
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P3.transform.position && GlobalValue.P4.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P2.transform.position && GlobalValue.P4.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (GlobalValue.P4.transform.position == GlobalValue.P2.transform.position && GlobalValue.P4.transform.position == GlobalValue.P3.transform.position &&
                        GlobalValue.P4.transform.position == GlobalValue.P1.transform.position)
                {
                    GlobalValue.P1.transform.localPosition = new Vector3(GlobalValue.P1.transform.position.x - 0.1f, GlobalValue.P1.transform.position.y,
                                                              GlobalValue.P1.transform.position.z);
                    GlobalValue.P2.transform.localPosition = new Vector3(GlobalValue.P2.transform.position.x, GlobalValue.P2.transform.position.y,
                                                              GlobalValue.P2.transform.position.z);
                    GlobalValue.P3.transform.localPosition = new Vector3(GlobalValue.P3.transform.position.x + 0.1f, GlobalValue.P3.transform.position.y,
                                                              GlobalValue.P3.transform.position.z);
                    GlobalValue.P4.transform.localPosition = new Vector3(GlobalValue.P4.transform.position.x + 0.2f, GlobalValue.P4.transform.position.y,
                                                              GlobalValue.P4.transform.position.z);
                }
                else if (!GlobalValue.pause)
                {
                    if (GlobalValue.noP4 == 0)
                    {
                        GlobalValue.P4.transform.localPosition = GlobalValue.startPosP;
                    }
                    else
                    {
                        GlobalValue.P4.transform.localPosition = pointsP[GlobalValue.noP4 - 1].transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Decides the human move for the current throw. Until a six has opened play and while no piece
    /// is out, the turn is given up at once. Once play is open, a move that needs no choice goes
    /// through AutoPlay, and any other move waits for a click on a piece, handled here or, for a
    /// six, in PlayerSix.
    /// </summary>
    void Player_Move()
    {
        // Any six sets player1stSix. It is cleared only when the throw is not a six and no piece
        // is out; otherwise it keeps its last value, so with a piece on the board, throws below
        // six still reach the move logic. A six also sets dicePlay4Player, the same flag a capture
        // or reaching the centre sets.
        if (GlobalValue.diceNo == 6)
        {
            GlobalValue.player1stSix = true;
            GlobalValue.dicePlay4Player = true;
        }
        else if (!GlobalValue.outhomep1 && !GlobalValue.outhomep2 && !GlobalValue.outhomep3 && !GlobalValue.outhomep4)
        {
            GlobalValue.player1stSix = false;
        }



        if (GlobalValue.player1stSix)
        {
            // GlobalValue.AutoPlay is set exactly when one of the four pieces is out. With two or
            // more out, or none, it is cleared.
            if (GlobalValue.outhomep1 && !GlobalValue.outhomep2 && !GlobalValue.outhomep3 && !GlobalValue.outhomep4)
            {
                GlobalValue.AutoPlay = true;
            }
            else if (!GlobalValue.outhomep1 && GlobalValue.outhomep2 && !GlobalValue.outhomep3 && !GlobalValue.outhomep4)
            {
                GlobalValue.AutoPlay = true;
            }
            else if (!GlobalValue.outhomep1 && !GlobalValue.outhomep2 && GlobalValue.outhomep3 && !GlobalValue.outhomep4)
            {
                GlobalValue.AutoPlay = true;
            }
            else if (!GlobalValue.outhomep1 && !GlobalValue.outhomep2 && !GlobalValue.outhomep3 && GlobalValue.outhomep4)
            {
                GlobalValue.AutoPlay = true;
            }
            else
            {
                GlobalValue.AutoPlay = false;
            }

            // With exactly three pieces in the centre, the remaining piece is handled by AutoPlay
            // whatever the throw. The four branches cover which piece is the one left.
            if (GlobalValue.centerHomeP1 && GlobalValue.centerHomeP2 && GlobalValue.centerHomeP3 && !GlobalValue.centerHomeP4)
            {
                AutoPlay();
            }
            else if (GlobalValue.centerHomeP1 && GlobalValue.centerHomeP2 && !GlobalValue.centerHomeP3 && GlobalValue.centerHomeP4)
            {
                AutoPlay();
            }
            else if (GlobalValue.centerHomeP1 && !GlobalValue.centerHomeP2 && GlobalValue.centerHomeP3 && GlobalValue.centerHomeP4)
            {
                AutoPlay();
            }
            else if (!GlobalValue.centerHomeP1 && GlobalValue.centerHomeP2 && GlobalValue.centerHomeP3 && GlobalValue.centerHomeP4)
            {
                AutoPlay();
            }
            else if (GlobalValue.AutoPlay && GlobalValue.diceNo != 6)
            {
                // One piece out and a throw below six leaves only that piece able to move, since
                // PlayerSix is the only way a piece leaves home on a click. The move is made
                // without a click; a six still waits for one.
                AutoPlay();
            }
            else if (Input.GetMouseButtonDown(0) && hitDemo.transform != null)
            {
                // A six goes through PlayerSix, which can also bring a piece out. pause is set
                // first, and with diceNo at 6 waitPauseP1 to P4 set it again, so check() starts no
                // waitWithoutAutoplay.
                if (GlobalValue.diceNo == 6 && !GlobalValue.moveStop)
                {
                    GlobalValue.pause = true;

                    PlayerSix();
                }

                else if ((hitDemo.transform.gameObject.tag == "p1" || hitDemo.transform.gameObject.tag == "p2" ||
                hitDemo.transform.gameObject.tag == "p3" || hitDemo.transform.gameObject.tag == "p4"))
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // A click on a piece that is not out moves nothing without a six: it is
                        // ignored and the turn stays, as a click on something else is.
                        if (hitDemo.transform.gameObject.tag == "p1" && GlobalValue.outhomep1)

                        {
                            // MoveP1 advances noP1 by the throw and walks the piece. The capture
                            // test for this click is started below through outWaitP1.
                            MoveP1();
                        }
                        else if (hitDemo.transform.gameObject.tag == "p2" && GlobalValue.outhomep2)
                        {
                            MoveP2();
                        }
                        else if (hitDemo.transform.gameObject.tag == "p3" && GlobalValue.outhomep3)

                        {
                            MoveP3();
                        }
                        else if (hitDemo.transform.gameObject.tag == "p4" && GlobalValue.outhomep4)
                        {
                            MoveP4();
                        }
                        else
                        {
                            // Returning here skips the outWait and check coroutines below and
                            // leaves moveStop clear, so Update keeps calling Player_Move and the
                            // next click is taken.
                            GlobalValue.pause = true;
                            return;
                        }
                        // While moveStop is set, Update neither calls Player_Move again nor runs
                        // the spreading and snap-back block.
                        GlobalValue.moveStop = true;
                    }
                }

                // Runs after either branch above, the six path included. A click on a p-tagged
                // piece schedules its capture test 0.7 s later. Any other hit sets pause and
                // clears moveStop, so the player may click again.
                if (hitDemo.transform.gameObject.tag == "p1")
                {
                    StartCoroutine(outWaitP1());

                }
                else if (hitDemo.transform.gameObject.tag == "p2")
                {
                    StartCoroutine(outWaitP2());
                }
                else if (hitDemo.transform.gameObject.tag == "p3")
                {
                    StartCoroutine(outWaitP3());
                }
                else if (hitDemo.transform.gameObject.tag == "p4")
                {
                    StartCoroutine(outWaitP4());
                }
                else
                {
                    GlobalValue.pause = true;
                    GlobalValue.moveStop = false;

                }
                // check() is started for every click that gets this far, whatever was hit.
                StartCoroutine(check());
            }

        }
        else
        {
            // Play has not opened, so the turn ends at once: PlayerTurn is cleared, the pieces go
            // back to order 0 and scale 1, and wait() is started.
            GlobalValue.PlayerTurn = false;
            GlobalValue.P1.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.P2.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.P3.GetComponent<SpriteRenderer>().sortingOrder = 0;
            GlobalValue.P4.GetComponent<SpriteRenderer>().sortingOrder = 0;
            if (GlobalValue.outhomep1 || GlobalValue.centerHomeP1)
                GlobalValue.P1.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
            if (GlobalValue.outhomep2 || GlobalValue.centerHomeP2)
                GlobalValue.P2.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
            if (GlobalValue.outhomep3 || GlobalValue.centerHomeP3)
                GlobalValue.P3.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
            if (GlobalValue.outhomep4 || GlobalValue.centerHomeP4)
                GlobalValue.P4.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
            StartCoroutine(wait());
        }
    }
    /// <summary>
    /// Capture test for P1, run by outWaitP1 after the walk. Only the first C piece found on P1's
    /// exact position with its safe-zone flag clear is taken. That C piece gets count -1 and
    /// outhomec cleared, pause and dicePlay4Player are set, and the capture sound plays.
    /// </summary>
    void OutP1()
    {
        if (GlobalValue.P1.transform.position == GlobalValue.C1.transform.position && !GlobalValue.safeZoneC1)
        {
            // OutC1 is started before noC1 is overwritten. StartCoroutine runs the coroutine at
            // once up to its first yield, so its loop has already read the old count. Writing -1
            // first would give a loop that never runs, leaving C1 where it was.
            StartCoroutine(OutC1());
            GlobalValue.noC1 = -1;
            GlobalValue.outhomec1 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P1.transform.position == GlobalValue.C2.transform.position && !GlobalValue.safeZoneC2)
        {
            StartCoroutine(OutC2());
            GlobalValue.noC2 = -1;
            GlobalValue.outhomec2 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P1.transform.position == GlobalValue.C3.transform.position && !GlobalValue.safeZoneC3)
        {
            StartCoroutine(OutC3());
            GlobalValue.noC3 = -1;
            GlobalValue.outhomec3 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P1.transform.position == GlobalValue.C4.transform.position && !GlobalValue.safeZoneC4)
        {
            StartCoroutine(OutC4());
            GlobalValue.noC4 = -1;
            GlobalValue.outhomec4 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
    }
    /// <summary>
    /// The same capture test as OutP1, made from P2's position.
    /// </summary>
    void OutP2()
    {
        if (GlobalValue.P2.transform.position == GlobalValue.C1.transform.position && !GlobalValue.safeZoneC1)
        {
            StartCoroutine(OutC1());
            GlobalValue.noC1 = -1;
            GlobalValue.outhomec1 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P2.transform.position == GlobalValue.C2.transform.position && !GlobalValue.safeZoneC2)
        {
            StartCoroutine(OutC2());
            GlobalValue.noC2 = -1;
            GlobalValue.outhomec2 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P2.transform.position == GlobalValue.C3.transform.position && !GlobalValue.safeZoneC3)
        {
            StartCoroutine(OutC3());
            GlobalValue.noC3 = -1;
            GlobalValue.outhomec3 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P2.transform.position == GlobalValue.C4.transform.position && !GlobalValue.safeZoneC4)
        {
            StartCoroutine(OutC4());
            GlobalValue.noC4 = -1;
            GlobalValue.outhomec4 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
    }

    /// <summary>
    /// The same capture test as OutP1, made from P3's position.
    /// </summary>
    void OutP3()
    {
        if (GlobalValue.P3.transform.position == GlobalValue.C1.transform.position && !GlobalValue.safeZoneC1)
        {
            StartCoroutine(OutC1());
            GlobalValue.noC1 = -1;
            GlobalValue.outhomec1 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P3.transform.position == GlobalValue.C2.transform.position && !GlobalValue.safeZoneC2)
        {
            StartCoroutine(OutC2());
            GlobalValue.noC2 = -1;
            GlobalValue.outhomec2 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P3.transform.position == GlobalValue.C3.transform.position && !GlobalValue.safeZoneC3)
        {
            StartCoroutine(OutC3());
            GlobalValue.noC3 = -1;
            GlobalValue.outhomec3 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P3.transform.position == GlobalValue.C4.transform.position && !GlobalValue.safeZoneC4)
        {
            StartCoroutine(OutC4());
            GlobalValue.noC4 = -1;
            GlobalValue.outhomec4 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
    }
    /// <summary>
    /// The same capture test as OutP1, made from P4's position.
    /// </summary>
    void OutP4()
    {
        if (GlobalValue.P4.transform.position == GlobalValue.C1.transform.position && !GlobalValue.safeZoneC1)
        {
            StartCoroutine(OutC1());
            GlobalValue.noC1 = -1;
            GlobalValue.outhomec1 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P4.transform.position == GlobalValue.C2.transform.position && !GlobalValue.safeZoneC2)
        {
            StartCoroutine(OutC2());
            GlobalValue.noC2 = -1;
            GlobalValue.outhomec2 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P4.transform.position == GlobalValue.C3.transform.position && !GlobalValue.safeZoneC3)
        {
            StartCoroutine(OutC3());
            GlobalValue.noC3 = -1;
            GlobalValue.outhomec3 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
        else if (GlobalValue.P4.transform.position == GlobalValue.C4.transform.position && !GlobalValue.safeZoneC4)
        {
            StartCoroutine(OutC4());
            GlobalValue.noC4 = -1;
            GlobalValue.outhomec4 = false;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_out.Play();
        }
    }

    /// <summary>
    /// Handles a click after a six. A piece with count -1 is placed on startPosP with count 0. A
    /// piece on square 0 walks 6 squares. A piece further on walks only if its new count stays
    /// below 57, and otherwise stays put.
    /// </summary>
    void PlayerSix()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if ((hitDemo.transform.gameObject.tag == "p1" || hitDemo.transform.gameObject.tag == "p2" ||
                    hitDemo.transform.gameObject.tag == "p3" || hitDemo.transform.gameObject.tag == "p4"))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (hitDemo.transform.gameObject.tag == "p1")
                    {
                        // Count -1 marks a piece not yet brought out. The six places it on square
                        // 0 without a walk, and the throw is not added to its count.
                        if (GlobalValue.noP1 == -1)
                        {
                            movingAudio.Play();
                            GlobalValue.P1.transform.position = GlobalValue.startPosP;
                            GlobalValue.outhomep1 = true;
                            GlobalValue.noP1 = 0;
                        }
                        else if (GlobalValue.noP1 == 0 && GlobalValue.outhomep1 == true)
                        {
                            // From square 0 a six reaches square 6, so no 57 check is needed. No
                            // capture or centre coroutine starts here; Player_Move starts
                            // outWaitP1 for this same click, and pause stays as Player_Move set
                            // it.
                            GlobalValue.noP1 = GlobalValue.noP1 + GlobalValue.diceNo;
                            StartCoroutine(StepByStepP1());
                        }
                        else if (GlobalValue.outhomep1 == true)
                        {
                            GlobalValue.noP1 = GlobalValue.noP1 + GlobalValue.diceNo;
                            // A count of 57 or more would pass square 56, so the throw is taken
                            // back and the piece stays. Example: 53 + 6 = 59 goes back to 53,
                            // while 50 + 6 = 56 walks to the centre.
                            if (GlobalValue.noP1 >= 57)
                            {
                                GlobalValue.noP1 = GlobalValue.noP1 - GlobalValue.diceNo;
                            }
                            else
                            {
                                 // The walk, the capture test and the pause and centre update
                                 // start together. The last two wait 0.7 s; a six-square walk has
                                 // placed its last square by 0.5 s.
                                 StartCoroutine(StepByStepP1());
                                StartCoroutine(outWaitP1());
                                StartCoroutine(waitPauseP1());
                            }
                        }
                    }
                    else if (hitDemo.transform.gameObject.tag == "p2")
                    {
                        // The same three cases for P2, using noP2 and outhomep2.
                        if (GlobalValue.noP2 == -1)
                        {
                            movingAudio.Play();
                            GlobalValue.P2.transform.position = GlobalValue.startPosP;
                            GlobalValue.outhomep2 = true;
                            GlobalValue.noP2 = 0;
                        }
                        else if (GlobalValue.noP2 == 0 && GlobalValue.outhomep2 == true)
                        {
                            GlobalValue.noP2 = GlobalValue.noP2 + GlobalValue.diceNo;
                            StartCoroutine(StepByStepP2());
                        }
                        else if (GlobalValue.outhomep2 == true)
                        {
                            GlobalValue.noP2 = GlobalValue.noP2 + GlobalValue.diceNo;
                            if (GlobalValue.noP2 >= 57)
                            {
                                GlobalValue.noP2 = GlobalValue.noP2 - GlobalValue.diceNo;
                            }
                            else
                            {
                                StartCoroutine(StepByStepP2());
                                StartCoroutine(outWaitP2());
                                StartCoroutine(waitPauseP2());
                            }
                        }
                    }
                    else if (hitDemo.transform.gameObject.tag == "p3")
                    {
                        // The same three cases for P3, using noP3 and outhomep3.
                        if (GlobalValue.noP3 == -1)
                        {
                            movingAudio.Play();
                            GlobalValue.P3.transform.position = GlobalValue.startPosP;
                            GlobalValue.outhomep3 = true;
                            GlobalValue.noP3 = 0;
                        }
                        else if (GlobalValue.noP3 == 0 && GlobalValue.outhomep3 == true)
                        {
                            GlobalValue.noP3 = GlobalValue.noP3 + GlobalValue.diceNo;
                            StartCoroutine(StepByStepP3());
                        }
                        else if (GlobalValue.outhomep3 == true)
                        {
                            GlobalValue.noP3 = GlobalValue.noP3 + GlobalValue.diceNo;
                            if (GlobalValue.noP3 >= 57)
                            {
                                GlobalValue.noP3 = GlobalValue.noP3 - GlobalValue.diceNo;
                            }
                            else
                            {
                                StartCoroutine(StepByStepP3());
                                StartCoroutine(outWaitP3());
                                StartCoroutine(waitPauseP3());
                            }
                        }
                    }
                    else if (hitDemo.transform.gameObject.tag == "p4")
                    {
                        // The same three cases for P4, using noP4 and outhomep4.
                        if (GlobalValue.noP4 == -1)
                        {
                            movingAudio.Play();
                            GlobalValue.P4.transform.position = GlobalValue.startPosP;
                            GlobalValue.outhomep4 = true;
                            GlobalValue.noP4 = 0;
                        }
                        else if (GlobalValue.noP4 == 0 && GlobalValue.outhomep4 == true)
                        {
                            GlobalValue.noP4 = GlobalValue.noP4 + GlobalValue.diceNo;
                            StartCoroutine(StepByStepP4());
                        }
                        else if (GlobalValue.outhomep4 == true)
                        {
                            GlobalValue.noP4 = GlobalValue.noP4 + GlobalValue.diceNo;
                            if (GlobalValue.noP4 >= 57)
                            {
                                GlobalValue.noP4 = GlobalValue.noP4 - GlobalValue.diceNo;
                            }
                            else
                            {
                                StartCoroutine(StepByStepP4());
                                StartCoroutine(outWaitP4());
                                StartCoroutine(waitPauseP4());
                            }

                        }
                    }
                    // Set for any click on a p-tagged piece, even one that did not move, such as a
                    // piece in the centre or an overshoot. This spends the throw.
                    GlobalValue.moveStop = true;
                }
            }
        }

    }

    /// <summary>
    /// Makes a move without a click. The first piece out, in the order P1 to P4, advances by the
    /// throw. If none is out and the throw is a six, the first piece that is neither out nor in the
    /// centre is brought to startPosP. The method then either ends the game, when all four counts
    /// are 56, or ends the turn.
    /// </summary>
    void AutoPlay()
    {
        // moveStop is always clear on entry, because Update only calls Player_Move then. So the
        // first piece out is the one moved.
        if (GlobalValue.outhomep1 && !GlobalValue.moveStop)
        {
            MoveP1();
            StartCoroutine(outWaitP1());
            // pause is chosen now from the throw: set for a six or when GlobalValue.inOutPP_Value
            // is set, and cleared otherwise. waitPauseP1 sets it again 0.7 s later from the dice
            // and the centre.
            if (GlobalValue.diceNo == 6)
            {
                GlobalValue.pause = true;
            }
            else if (GlobalValue.inOutPP_Value)
            {
                GlobalValue.pause = true;
            }
            else
            {
                GlobalValue.pause = false;
            }

            // Set even when MoveP1 took the throw back for overshooting, so the throw is spent.
            // Example: a count of 54 with a 5 leaves the piece on 54 and still ends the move.
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomep2 && !GlobalValue.moveStop)
        {

            // The same automatic move for P2, reached only when P1 is not out.
            MoveP2();
            StartCoroutine(outWaitP2());
            if (GlobalValue.diceNo == 6)
            {
                GlobalValue.pause = true;
            }
            else if (GlobalValue.inOutPP_Value)
            {
                GlobalValue.pause = true;
            }
            else
            {
                GlobalValue.pause = false;
            }
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomep3 && !GlobalValue.moveStop)
        {

            // The same automatic move for P3, reached only when P1 and P2 are not out.
            MoveP3();
            StartCoroutine(outWaitP3());
            if (GlobalValue.diceNo == 6)
            {
                GlobalValue.pause = true;
            }
            else if (GlobalValue.inOutPP_Value)
            {
                GlobalValue.pause = true;
            }
            else
            {
                GlobalValue.pause = false;
            }
            GlobalValue.moveStop = true;
        }
        else if (GlobalValue.outhomep4 && !GlobalValue.moveStop)
        {
            // The same automatic move for P4, reached only when P1 to P3 are not out.
            MoveP4();
            StartCoroutine(outWaitP4());
            if (GlobalValue.diceNo == 6)
            {
                GlobalValue.pause = true;
            }
            else if (GlobalValue.inOutPP_Value)
            {
                GlobalValue.pause = true;
            }
            else
            {
                GlobalValue.pause = false;
            }
            GlobalValue.moveStop = true;
        }
        else if (!GlobalValue.centerHomeP1 && GlobalValue.diceNo == 6)
        {
            // Reached only when no piece is out. A six brings this piece to startPosP as square 0,
            // and pause is set, so dicePlay4Player is set below.
            if (!GlobalValue.outhomep1)
            {
                GlobalValue.P1.transform.position = GlobalValue.startPosP;
                GlobalValue.outhomep1 = true;
                GlobalValue.noP1 = 0;
                GlobalValue.moveStop = true;
                GlobalValue.pause = true;
            }
        }
        else if (!GlobalValue.centerHomeP2 && GlobalValue.diceNo == 6)
        {
            if (!GlobalValue.outhomep2)
            {
                GlobalValue.P2.transform.position = GlobalValue.startPosP;
                GlobalValue.outhomep2 = true;
                GlobalValue.noP2 = 0;
                GlobalValue.moveStop = true;
                GlobalValue.pause = true;
            }
        }
        else if (!GlobalValue.centerHomeP3 && GlobalValue.diceNo == 6)
        {
            if (!GlobalValue.outhomep3)
            {
                GlobalValue.P3.transform.position = GlobalValue.startPosP;
                GlobalValue.outhomep3 = true;
                GlobalValue.noP3 = 0;
                GlobalValue.moveStop = true;
                GlobalValue.pause = true;
            }
        }

        else if (!GlobalValue.centerHomeP4 && GlobalValue.diceNo == 6 && !GlobalValue.outhomep4)
        {
            // The P4 case puts the home test in its condition; the effect is the same as in the
            // three cases above.
            GlobalValue.P4.transform.position = GlobalValue.startPosP;
            GlobalValue.outhomep4 = true;
            GlobalValue.noP4 = 0;
            GlobalValue.moveStop = true;
            GlobalValue.pause = true;
        }

        // All four counts at 56 means every piece is in the centre. The win effects start, and
        // both PlayerTurn and ComputerTurn are cleared.
        if (GlobalValue.noP1 == 56 && GlobalValue.noP2 == 56 && GlobalValue.noP3 == 56 && GlobalValue.noP4 == 56)
        {
        
            // The same win block is in check(). waitForPanel opens the panel 0.5 s later.
            Instantiate(Rockets, new Vector3(0, -16, 0), Quaternion.Euler(-45, 0, 0));
            StartCoroutine(waitForPanel());
            GlobalValue.PlayerTurn = false;
            GlobalValue.ComputerTurn = false;
            CongoImg.SetActive(true);//enable gif
            YouWinImg.SetActive(true);
            OopsImg.SetActive(false);
            YouLostImg.SetActive(false);
            
        }
        else
        {
            // pause is read straight after the branches above, so this is the value AutoPlay has
            // just chosen, not the one waitPauseP1 to P4 write 0.7 s later.
            if (GlobalValue.pause)
            {
                GlobalValue.dicePlay4Player = true;
            }
            else if (!GlobalValue.pause && GlobalValue.moveStop)
            {
                // The automatic path sets GlobalValue.stop after 0.9 s, unless a capture or the
                // centre has set pause by then. With pause true it only sets dicePlay4Player and
                // starts no timer.
                StartCoroutine(wait());
            }
            // Ends the human turn: PlayerTurn is cleared, sorting order goes back to 0, and pieces
            // out or in the centre go back to scale 1, undoing the enlargement made in Update.
            if (GlobalValue.moveStop)
            {
                GlobalValue.PlayerTurn = false;
                GlobalValue.P1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P2.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P3.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P4.GetComponent<SpriteRenderer>().sortingOrder = 0;
                if (GlobalValue.outhomep1 || GlobalValue.centerHomeP1)
                    GlobalValue.P1.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep2 || GlobalValue.centerHomeP2)
                    GlobalValue.P2.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep3 || GlobalValue.centerHomeP3)
                    GlobalValue.P3.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep4 || GlobalValue.centerHomeP4)
                    GlobalValue.P4.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Runs 0.7 s after a click, in step with the capture and centre coroutines started on the same
    /// frame. It tests for a win and otherwise ends the turn when a move was made. Unlike AutoPlay,
    /// it hands off to waitWithoutAutoplay, which sets stop without testing pause again.
    /// </summary>
    IEnumerator check()
    {
        yield return new WaitForSeconds(0.7f);
        if (GlobalValue.noP1 == 56 && GlobalValue.noP2 == 56 && GlobalValue.noP3 == 56 && GlobalValue.noP4 == 56)
        {
            Instantiate(Rockets, new Vector3(0, -16, 0), Quaternion.Euler(-45, 0, 0));
            StartCoroutine(waitForPanel());
            GlobalValue.PlayerTurn = false;
            GlobalValue.ComputerTurn = false;
            CongoImg.SetActive(true);//enable gif
            YouWinImg.SetActive(true);
            OopsImg.SetActive(false);
            YouLostImg.SetActive(false);

        }
        else
        {
            // If pause is set at this moment, nothing more is scheduled. If pause is clear and a
            // move was made, waitWithoutAutoplay sets stop 0.7 s later.
            if (GlobalValue.pause)
            {
            }
            else if (!GlobalValue.pause && GlobalValue.moveStop)
            {
                StartCoroutine(waitWithoutAutoplay());
            }
            // moveStop was cleared when the click hit something other than a piece. In that case
            // the turn goes on and the pieces keep their enlargement.
            if (GlobalValue.moveStop)
            {
                GlobalValue.PlayerTurn = false;
                GlobalValue.P1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P2.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P3.GetComponent<SpriteRenderer>().sortingOrder = 0;
                GlobalValue.P4.GetComponent<SpriteRenderer>().sortingOrder = 0;
                if (GlobalValue.outhomep1 || GlobalValue.centerHomeP1)
                    GlobalValue.P1.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep2 || GlobalValue.centerHomeP2)
                    GlobalValue.P2.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep3 || GlobalValue.centerHomeP3)
                    GlobalValue.P3.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                if (GlobalValue.outhomep4 || GlobalValue.centerHomeP4)
                    GlobalValue.P4.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

            }
        }
    }
    /// <summary>
    /// Adds the throw to noP1. If the result is below 57, it walks the piece and schedules
    /// waitPauseP1; at 57 or more the count is restored and nothing moves. The capture test is left
    /// to the caller's outWaitP1. Example: noP1 = 20 with a 4 gives 24, and a walk over pointsP[20]
    /// to pointsP[23].
    /// </summary>
    void MoveP1()
    {
        GlobalValue.noP1 = GlobalValue.noP1 + GlobalValue.diceNo;
        if (GlobalValue.noP1 >= 57)
        {
            GlobalValue.noP1 = GlobalValue.noP1 - GlobalValue.diceNo;
        }
        else if (GlobalValue.noP1 < 57)
        {
            StartCoroutine(StepByStepP1());

            StartCoroutine(waitPauseP1());

        }

    }

    /// <summary>
    /// Walks P1 one square per 0.1 s, from the square after the old count up to the new one,
    /// playing the step sound each time. The start is worked out once from noP1 - diceNo, so both
    /// must still hold the values left by MoveP1 or PlayerSix. Example: a 3 on count 10 places
    /// pointsP[10], [11] and [12] at 0, 0.1 and 0.2 s.
    /// </summary>
    IEnumerator StepByStepP1()
    {
        for (int i = GlobalValue.noP1 - GlobalValue.diceNo + 1; i <= GlobalValue.noP1; i++)
        {
            movingAudio.Play();
            // Square i sits at pointsP[i - 1]. The position is set directly, so each step is a
            // jump, not a glide.
            GlobalValue.P1.transform.position = pointsP[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Resumes 0.7 s after a move, by which time a walk of up to six squares has placed its last
    /// square at 0.5 s. pause is cleared for a throw below six and set for a six. If the piece is
    /// now on square 56, it moves from out to centre, and pause and dicePlay4Player are set.
    /// </summary>
    IEnumerator waitPauseP1()
    {
        yield return new WaitForSeconds(0.7f);
        if (GlobalValue.diceNo != 6)
        {
            GlobalValue.pause = false;
        }
        else
        {
            GlobalValue.pause = true;
        }
        // 56 is the last square. MoveP1 and PlayerSix never let a count pass it, so only an exact
        // throw lands here.
        if (GlobalValue.noP1 == 56)
        {
            //jump in center with particle
            Instantiate(Center_particle, GlobalValue.P1.transform.position, Quaternion.identity);
            // Clearing outhomep1 takes the piece out of the spreading and snap-back in Update, out
            // of AutoPlay's choice and out of clicks. Setting centerHomeP1 counts it in the
            // three-in-centre test and keeps its scale reset at the end of the turn.
            GlobalValue.outhomep1 = false;
            GlobalValue.centerHomeP1 = true;
            GlobalValue.pause = true;
            GlobalValue.dicePlay4Player = true;
            player_center.Play();
        }
    }
    /// <summary>
    /// Waits 0.7 s so OutP1 compares P1's final square, not a square it passed on the way.
    /// </summary>
    IEnumerator outWaitP1()
    {
        yield return new WaitForSeconds(0.7f);
        OutP1();

    }
    /*P2 START*/
    void MoveP2()
    {
        // The same as MoveP1, for noP2 and P2.
        GlobalValue.noP2 = GlobalValue.noP2 + GlobalValue.diceNo;
        if (GlobalValue.noP2 >= 57)
        {
            GlobalValue.noP2 = GlobalValue.noP2 - GlobalValue.diceNo;
        }
        else if (GlobalValue.noP2 < 57)
        {
            StartCoroutine(StepByStepP2());

            StartCoroutine(waitPauseP2());

        }
    }

    /// <summary>
    /// The same walk as StepByStepP1, moving P2 from noP2 - diceNo + 1 to noP2.
    /// </summary>
    IEnumerator StepByStepP2()
    {
        for (int i = GlobalValue.noP2 - GlobalValue.diceNo + 1; i <= GlobalValue.noP2; i++)
        {
            movingAudio.Play();
            GlobalValue.P2.transform.position = pointsP[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// The same as waitPauseP1 for P2: pause is chosen from the throw, then square 56 moves P2 from
    /// out to centre.
    /// </summary>
    IEnumerator waitPauseP2()
    {
        yield return new WaitForSeconds(0.7f);
        if (GlobalValue.diceNo != 6)
        {
            GlobalValue.pause = false;
        }
        else
        {
            GlobalValue.pause = true;
        }
        if (GlobalValue.noP2 == 56)
        {
            Instantiate(Center_particle, GlobalValue.P2.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Player = true;

            GlobalValue.outhomep2 = false;
            GlobalValue.centerHomeP2 = true;
            GlobalValue.pause = true;
            player_center.Play();
        }
    }
    /// <summary>
    /// Waits 0.7 s so OutP2 sees P2's final square.
    /// </summary>
    IEnumerator outWaitP2()
    {
        yield return new WaitForSeconds(0.7f);
        OutP2();


    }
    /*P2 END*/
    /*P3 START*/
    void MoveP3()
    {
        // The same as MoveP1, for noP3 and P3.
        GlobalValue.noP3 = GlobalValue.noP3 + GlobalValue.diceNo;
        if (GlobalValue.noP3 >= 57)
        {
            GlobalValue.noP3 = GlobalValue.noP3 - GlobalValue.diceNo;
        }
        else if (GlobalValue.noP3 < 57)
        {
            StartCoroutine(StepByStepP3());

            StartCoroutine(waitPauseP3());

        }
    }

    /// <summary>
    /// The same walk as StepByStepP1, moving P3 from noP3 - diceNo + 1 to noP3.
    /// </summary>
    IEnumerator StepByStepP3()
    {
        for (int i = GlobalValue.noP3 - GlobalValue.diceNo + 1; i <= GlobalValue.noP3; i++)
        {
            movingAudio.Play();
            GlobalValue.P3.transform.position = pointsP[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// The same as waitPauseP1 for P3: pause is chosen from the throw, then square 56 moves P3 from
    /// out to centre.
    /// </summary>
    IEnumerator waitPauseP3()
    {
        yield return new WaitForSeconds(0.7f);
        if (GlobalValue.diceNo != 6)
        {
            GlobalValue.pause = false;
        }
        else
        {
            GlobalValue.pause = true;
        }
        if (GlobalValue.noP3 == 56)
        {
            Instantiate(Center_particle, GlobalValue.P3.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Player = true;

            GlobalValue.outhomep3 = false;
            GlobalValue.centerHomeP3 = true;
            GlobalValue.pause = true;
            player_center.Play();
        }
    }
    /// <summary>
    /// Waits 0.7 s so OutP3 sees P3's final square.
    /// </summary>
    IEnumerator outWaitP3()
    {
        yield return new WaitForSeconds(0.7f);
        OutP3();


    }
    /*P3 END*/
    /*P4 START*/
    void MoveP4()
    {
        // The same as MoveP1, for noP4 and P4.
        GlobalValue.noP4 = GlobalValue.noP4 + GlobalValue.diceNo;
        if (GlobalValue.noP4 >= 57)
        {
            GlobalValue.noP4 = GlobalValue.noP4 - GlobalValue.diceNo;
        }
        else if (GlobalValue.noP4 < 57)
        {
            StartCoroutine(StepByStepP4());

            StartCoroutine(waitPauseP4());

        }
    }

    /// <summary>
    /// The same walk as StepByStepP1, moving P4 from noP4 - diceNo + 1 to noP4.
    /// </summary>
    IEnumerator StepByStepP4()
    {
        for (int i = GlobalValue.noP4 - GlobalValue.diceNo + 1; i <= GlobalValue.noP4; i++)
        {
            movingAudio.Play();
            GlobalValue.P4.transform.position = pointsP[i - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// The same as waitPauseP1 for P4: pause is chosen from the throw, then square 56 moves P4 from
    /// out to centre.
    /// </summary>
    IEnumerator waitPauseP4()
    {
        yield return new WaitForSeconds(0.7f);
        if (GlobalValue.diceNo != 6)
        {
            GlobalValue.pause = false;
        }
        else
        {
            GlobalValue.pause = true;
        }
        if (GlobalValue.noP4 == 56)
        {
            Instantiate(Center_particle, GlobalValue.P4.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Player = true;

            GlobalValue.outhomep4 = false;
            GlobalValue.centerHomeP4 = true;
            GlobalValue.pause = true;
            player_center.Play();
        }
    }
    /// <summary>
    /// Waits 0.7 s so OutP4 sees P4's final square.
    /// </summary>
    IEnumerator outWaitP4()
    {
        yield return new WaitForSeconds(0.7f);
        OutP4();


    }
    /*P4 END*/

    IEnumerator waitForPanel()
    {
        // Opens the win panel 0.5 s after the win, plays the win sound and shows both saved
        // counts. PlayerPrefs.GetInt gives 0 for a Lose key that was never saved.
        yield return new WaitForSeconds(0.5f);
        // The results so far: this win is counted with the others, once as the panel opens.
        if (!WinPanel.activeSelf)
            PlayerPrefs.SetInt("Win", PlayerPrefs.GetInt("Win") + 1);
        WinPanel.SetActive(true);
        CongoTxt.text = "Congratulation!";
        win.Play();
        win_txt.text = PlayerPrefs.GetInt("Win").ToString();
        lose_txt.text = PlayerPrefs.GetInt("Lose").ToString();
    }
    /// <summary>
    /// Started by Player_Move when play has not opened, and by AutoPlay after a move that left
    /// pause clear.
    /// </summary>
    IEnumerator wait()
    {
        // 0.9 s is used after an automatic move, against 0.7 s in waitWithoutAutoplay after a
        // click. A capture or a piece reaching the centre found at 0.7 s has set pause, and the
        // human keeps the dice.
        yield return new WaitForSeconds(0.9f);
        if (!GlobalValue.pause)
            GlobalValue.stop = true;
    }
    /// <summary>
    /// Started only by check(). After its 0.7 s it sets stop without testing pause, unlike wait().
    /// </summary>
    IEnumerator waitWithoutAutoplay()
    {
        yield return new WaitForSeconds(0.7f);
        GlobalValue.stop = true;
    }

    /// <summary>
    /// Sends C1 back along pointsC from its count down to square 1, one square per 0.02 s. On the
    /// last pass it goes to atHomeC1 instead of pointsC[0]. Example: noC1 = 4 shows pointsC[3], [2]
    /// and [1], then atHomeC1 at 0.06 s. With a count of 0 or less, the loop body never runs.
    /// </summary>
    IEnumerator OutC1()
    {

        for (int i = GlobalValue.noC1; i > 0; i--)
        {
            GlobalValue.C1.transform.position = pointsC[i - 1].transform.position;
            if (i == 1)
            {
                // Replaces the pointsC[0] placement made just above in the same pass, so square 1
                // is never shown.
                GlobalValue.C1.transform.position = GlobalValue.atHomeC1;

            }

            yield return new WaitForSeconds(0.02f);
        }

    }
    /// <summary>
    /// The same walk home as OutC1, for C2 ending at atHomeC2.
    /// </summary>
    IEnumerator OutC2()
    {

        for (int i = GlobalValue.noC2; i > 0; i--)
        {
            GlobalValue.C2.transform.position = pointsC[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.C2.transform.position = GlobalValue.atHomeC2;

            }

            yield return new WaitForSeconds(0.02f);
        }

    }
    /// <summary>
    /// The same walk home as OutC1, for C3 ending at atHomeC3.
    /// </summary>
    IEnumerator OutC3()
    {

        for (int i = GlobalValue.noC3; i > 0; i--)
        {
            GlobalValue.C3.transform.position = pointsC[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.C3.transform.position = GlobalValue.atHomeC3;

            }

            yield return new WaitForSeconds(0.02f);
        }

    }
    /// <summary>
    /// The same walk home as OutC1, for C4 ending at atHomeC4.
    /// </summary>
    IEnumerator OutC4()
    {

        for (int i = GlobalValue.noC4; i > 0; i--)
        {
            GlobalValue.C4.transform.position = pointsC[i - 1].transform.position;
            if (i == 1)
            {
                GlobalValue.C4.transform.position = GlobalValue.atHomeC4;

            }

            yield return new WaitForSeconds(0.02f);
        }

    }
}
