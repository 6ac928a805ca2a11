using UnityEngine;
using System.Collections;

/// <summary>
/// Moves one colour's four pieces in the local multiplayer game, the twin of PlayerMove; the scene
/// holds one for each colour. Counters follow PlayerMove's: -1 at home, 0 on the start square, 1 to
/// 56 the square points[n - 1], with 56 the centre. After DiceMultiPlayer's roll the player taps a
/// piece; the move then captures, finishes or hands the dice to the next colour clockwise.
/// </summary>
public class MultiPlayerMove : MonoBehaviour
{
    /// <summary>
    /// Colour codes as in PlayerPrefs: 1 blue, 2 red, 3 green, 4 yellow, which is also the
    /// clockwise order of the turns.
    /// </summary>
    public int color;
    public GameObject[] pieces;
    /// <summary>
    /// Must hold 56 entries, since counters up to 56 index points[n - 1].
    /// </summary>
    public GameObject[] points;
    /// <summary>
    /// The four colours' scripts, indexed by colour code - 1, for captures and the hand-over.
    /// </summary>
    public MultiPlayerMove[] players;
    public GameObject Center_particle;
    public AudioSource movingAudio;
    public AudioSource player_center;
    public AudioSource player_out;

    RaycastHit2D hitDemo;
    bool moving;

    // Update is called once per frame
    void Update()
    {
        // The safe zones are recomputed every frame from positions alone, as in PlayerMove.
        for (int i = 0; i < 4; i++)
        {
            SafeZone(i) = Safe(pieces[i].transform.position);
        }

        if (!Turn() || GlobalValue.moveStop || moving)
            return;

        if (!HasMove())
        {
            // Nothing can use the roll: the turn passes once the roll has been seen.
            moving = true;
            StartCoroutine(passTurn());
            return;
        }

        for (int i = 0; i < 4; i++)
        {
            pieces[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
        }

        hitDemo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if (Input.GetMouseButtonDown(0) && hitDemo.transform != null)
        {
            // A tap on a piece that cannot move, or on anything else, is ignored and the turn stays.
            int i = System.Array.IndexOf(pieces, hitDemo.transform.gameObject);
            if (i >= 0 && CanMove(i))
            {
                moving = true;
                Move(i);
            }
        }
    }

    bool CanMove(int i)
    {
        if (No(i) == -1)
            return GlobalValue.Multiplayer_diceNo == 6;
        return OutHome(i) && No(i) + GlobalValue.Multiplayer_diceNo <= 56;
    }

    bool HasMove()
    {
        for (int i = 0; i < 4; i++)
        {
            if (CanMove(i))
                return true;
        }
        return false;
    }

    /// <summary>
    /// A piece at home comes out on its start square; a piece out walks the roll.
    /// </summary>
    void Move(int i)
    {
        if (No(i) == -1)
        {
            movingAudio.Play();
            pieces[i].transform.position = StartPos();
            OutHome(i) = true;
            No(i) = 0;
            EndMove(i);
        }
        else
        {
            No(i) = No(i) + GlobalValue.Multiplayer_diceNo;
            StartCoroutine(StepByStep(i));
        }
    }

    IEnumerator StepByStep(int i)
    {
        // Replays every square between the old and the new counter, one every 0.1 s.
        for (int n = No(i) - GlobalValue.Multiplayer_diceNo + 1; n <= No(i); n++)
        {
            movingAudio.Play();
            pieces[i].transform.position = points[n - 1].transform.position;
            yield return new WaitForSeconds(0.1f);
            // A quit during the walk has reset the board: the move is dropped.
            if (!Turn())
            {
                moving = false;
                yield break;
            }
        }
        EndMove(i);
    }

    /// <summary>
    /// After the steps: the centre or a capture, then another roll or the next colour's.
    /// </summary>
    void EndMove(int i)
    {
        bool again = GlobalValue.Multiplayer_diceNo == 6;
        if (No(i) == 56)
        {
            Instantiate(Center_particle, pieces[i].transform.position, Quaternion.identity);
            OutHome(i) = false;
            CenterHome(i) = true;
            player_center.Play();
            again = true;
            if (CenterHome(0) && CenterHome(1) && CenterHome(2) && CenterHome(3))
            {
                Finish();
                again = false;
            }
        }
        else if (!Safe(pieces[i].transform.position))
        {
            // Every piece of another colour on the landing square is sent home.
            foreach (MultiPlayerMove other in players)
            {
                for (int j = 0; other != this && j < 4; j++)
                {
                    if (other.OutHome(j) && other.pieces[j].transform.position == pieces[i].transform.position)
                    {
                        other.SendHome(j);
                        player_out.Play();
                        again = true;
                    }
                }
            }
        }
        EndTurn(again);
    }

    void SendHome(int i)
    {
        No(i) = -1;
        OutHome(i) = false;
        pieces[i].transform.position = AtHome(i);
    }

    /// <summary>
    /// The colour takes the next free place, 1, 2 or 3, and drops out of the turns.
    /// </summary>
    void Finish()
    {
        int place = 1;
        foreach (MultiPlayerMove other in players)
        {
            if (other.Win() != 0)
                place++;
        }
        Win() = place;
        if (place == 1)
            GlobalValue.Winner1st = true;
        else if (place == 2)
            GlobalValue.Winner2nd = true;
        else if (place == 3)
            GlobalValue.Winner3rd = true;
    }

    IEnumerator passTurn()
    {
        yield return new WaitForSeconds(0.8f);
        if (Turn())
            EndTurn(false);
        else
            moving = false;
    }

    /// <summary>
    /// Gives the dice back to this colour, or to the next colour clockwise that is in the game and
    /// has not finished; none when only one is left.
    /// </summary>
    void EndTurn(bool again)
    {
        for (int i = 0; i < 4; i++)
        {
            pieces[i].GetComponent<SpriteRenderer>().sortingOrder = 0;
        }
        Turn() = false;
        moving = false;
        MultiPlayerMove next = null;
        int left = 0;
        for (int c = color % 4 + 1, n = 0; n < 4; c = c % 4 + 1, n++)
        {
            if (players[c - 1].InGame() && players[c - 1].Win() == 0)
            {
                left++;
                if (next == null)
                    next = players[c - 1];
            }
        }
        if (left > 1)
        {
            if (again && Win() == 0)
                next = this;
            next.DicePlay() = true;
        }
        GlobalValue.moveStop = true;
    }

    bool InGame()
    {
        int count = PlayerPrefs.GetInt("MultiPlayerSelection");
        if (count == 2)
            return GlobalValue.BR_Value ? color <= 2 : color >= 3;
        if (color == 1)
            return GlobalValue.blueSelected_name;
        if (color == 2)
            return GlobalValue.redSelected_name;
        if (color == 3)
            return GlobalValue.greenSelected_name;
        return GlobalValue.yellowSelected_name;
    }

    /// <summary>
    /// A star or a start square, the same test as PlayerMove's safe zones.
    /// </summary>
    static bool Safe(Vector3 p)
    {
        return p == GlobalValue.star1Pos || p == GlobalValue.star2Pos || p == GlobalValue.star3Pos || p == GlobalValue.star4Pos ||
               p == GlobalValue.startPosY || p == GlobalValue.startPosG || p == GlobalValue.startPosB || p == GlobalValue.startPosR;
    }

    // Accessors for this colour's GlobalValue fields.
    #region
    ref bool Turn()
    {
        switch (color)
        {
            case 1: return ref GlobalValue.BlueTurn;
            case 2: return ref GlobalValue.RedTurn;
            case 3: return ref GlobalValue.GreenTurn;
            default: return ref GlobalValue.YellowTurn;
        }
    }

    ref bool DicePlay()
    {
        switch (color)
        {
            case 1: return ref GlobalValue.dicePlay4Blue;
            case 2: return ref GlobalValue.dicePlay4Red;
            case 3: return ref GlobalValue.dicePlay4Green;
            default: return ref GlobalValue.dicePlay4Yellow;
        }
    }

    ref int Win()
    {
        switch (color)
        {
            case 1: return ref GlobalValue.blue_win;
            case 2: return ref GlobalValue.red_win;
            case 3: return ref GlobalValue.green_win;
            default: return ref GlobalValue.yellow_win;
        }
    }

    Vector3 StartPos()
    {
        switch (color)
        {
            case 1: return GlobalValue.startPosB;
            case 2: return GlobalValue.startPosR;
            case 3: return GlobalValue.startPosG;
            default: return GlobalValue.startPosY;
        }
    }

    ref int No(int i)
    {
        switch (color * 10 + i + 1)
        {
            case 11: return ref GlobalValue.noB1;
            case 12: return ref GlobalValue.noB2;
            case 13: return ref GlobalValue.noB3;
            case 14: return ref GlobalValue.noB4;
            case 21: return ref GlobalValue.noR1;
            case 22: return ref GlobalValue.noR2;
            case 23: return ref GlobalValue.noR3;
            case 24: return ref GlobalValue.noR4;
            case 31: return ref GlobalValue.noG1;
            case 32: return ref GlobalValue.noG2;
            case 33: return ref GlobalValue.noG3;
            case 34: return ref GlobalValue.noG4;
            case 41: return ref GlobalValue.noY1;
            case 42: return ref GlobalValue.noY2;
            case 43: return ref GlobalValue.noY3;
            default: return ref GlobalValue.noY4;
        }
    }

    ref bool OutHome(int i)
    {
        switch (color * 10 + i + 1)
        {
            case 11: return ref GlobalValue.outhomeB1;
            case 12: return ref GlobalValue.outhomeB2;
            case 13: return ref GlobalValue.outhomeB3;
            case 14: return ref GlobalValue.outhomeB4;
            case 21: return ref GlobalValue.outhomeR1;
            case 22: return ref GlobalValue.outhomeR2;
            case 23: return ref GlobalValue.outhomeR3;
            case 24: return ref GlobalValue.outhomeR4;
            case 31: return ref GlobalValue.outhomeG1;
            case 32: return ref GlobalValue.outhomeG2;
            case 33: return ref GlobalValue.outhomeG3;
            case 34: return ref GlobalValue.outhomeG4;
            case 41: return ref GlobalValue.outhomeY1;
            case 42: return ref GlobalValue.outhomeY2;
            case 43: return ref GlobalValue.outhomeY3;
            default: return ref GlobalValue.outhomeY4;
        }
    }

    ref bool CenterHome(int i)
    {
        switch (color * 10 + i + 1)
        {
            case 11: return ref GlobalValue.centerHomeB1;
            case 12: return ref GlobalValue.centerHomeB2;
            case 13: return ref GlobalValue.centerHomeB3;
            case 14: return ref GlobalValue.centerHomeB4;
            case 21: return ref GlobalValue.centerHomeR1;
            case 22: return ref GlobalValue.centerHomeR2;
            case 23: return ref GlobalValue.centerHomeR3;
            case 24: return ref GlobalValue.centerHomeR4;
            case 31: return ref GlobalValue.centerHomeG1;
            case 32: return ref GlobalValue.centerHomeG2;
            case 33: return ref GlobalValue.centerHomeG3;
            case 34: return ref GlobalValue.centerHomeG4;
            case 41: return ref GlobalValue.centerHomeY1;
            case 42: return ref GlobalValue.centerHomeY2;
            case 43: return ref GlobalValue.centerHomeY3;
            default: return ref GlobalValue.centerHomeY4;
        }
    }

    ref bool SafeZone(int i)
    {
        switch (color * 10 + i + 1)
        {
            case 11: return ref GlobalValue.safeZoneB1;
            case 12: return ref GlobalValue.safeZoneB2;
            case 13: return ref GlobalValue.safeZoneB3;
            case 14: return ref GlobalValue.safeZoneB4;
            case 21: return ref GlobalValue.safeZoneR1;
            case 22: return ref GlobalValue.safeZoneR2;
            case 23: return ref GlobalValue.safeZoneR3;
            case 24: return ref GlobalValue.safeZoneR4;
            case 31: return ref GlobalValue.safeZoneG1;
            case 32: return ref GlobalValue.safeZoneG2;
            case 33: return ref GlobalValue.safeZoneG3;
            case 34: return ref GlobalValue.safeZoneG4;
            case 41: return ref GlobalValue.safeZoneY1;
            case 42: return ref GlobalValue.safeZoneY2;
            case 43: return ref GlobalValue.safeZoneY3;
            default: return ref GlobalValue.safeZoneY4;
        }
    }

    Vector3 AtHome(int i)
    {
        switch (color * 10 + i + 1)
        {
            case 11: return GlobalValue.atHomeB1;
            case 12: return GlobalValue.atHomeB2;
            case 13: return GlobalValue.atHomeB3;
            case 14: return GlobalValue.atHomeB4;
            case 21: return GlobalValue.atHomeR1;
            case 22: return GlobalValue.atHomeR2;
            case 23: return GlobalValue.atHomeR3;
            case 24: return GlobalValue.atHomeR4;
            case 31: return GlobalValue.atHomeG1;
            case 32: return GlobalValue.atHomeG2;
            case 33: return GlobalValue.atHomeG3;
            case 34: return GlobalValue.atHomeG4;
            case 41: return GlobalValue.atHomeY1;
            case 42: return GlobalValue.atHomeY2;
            case 43: return GlobalValue.atHomeY3;
            default: return GlobalValue.atHomeY4;
        }
    }
    #endregion
}
