/*
 * Runs the four coloured dice of the local multiplayer board. On each frame, Update reads the
 * player count from PlayerPrefs and the shared GlobalValue flags, then decides which dice buttons
 * can be pressed and which side arrows show. The four DiceBtn handlers do the rolls: each shows
 * the face sprite, clears that colour's dicePlay4 flag, sets its Turn flag and sets moveStop
 * false. All four handlers share one sixes counter and one last-rolled die, so a run of sixes is
 * tracked across colours. Coroutines remove the spawned animations after a fixed delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DiceMultiPlayer : MonoBehaviour
{
    /// <summary>
    /// Face sprites for the values 1 to 6, assigned in the inspector and copied into imgs by Start.
    /// </summary>
    public Sprite diceImg1, diceImg2, diceImg3, diceImg4, diceImg5, diceImg6;
    /// <summary>
    /// Indexed directly by the rolled value. Slot 0 stays empty because the rolls produce only 1 to
    /// 6.
    /// </summary>
    private Sprite[] imgs;
    /// <summary>
    /// Each die needs a Button, so its interactable state can be switched, and an Image, whose
    /// sprite shows the rolled face.
    /// </summary>
    public GameObject diceY, diceG, diceR, diceB;
    /// <summary>
    /// Side arrows beside each die. Update shows an arrow while that colour may roll, and the die's
    /// handler hides it on any press.
    /// </summary>
    public GameObject LeftB,RightR,LeftY,RightG;
    public GameObject DiceAnimation;
    public GameObject LocalMultiPlayerPanel;
    public GameObject StartGameAnim;
    public AudioSource dice_audio;
    /// <summary>
    /// Number of back-to-back sixes by lastDice. All four handlers read and write it.
    /// </summary>
    int sixCount;
    /// <summary>
    /// Die that rolled most recently. It is compared by reference, so a six from a different die
    /// restarts sixCount at 1.
    /// </summary>
    GameObject lastDice;

    void Start()
    {
        // Size 7 makes imgs[6] valid for a roll of 6.
        imgs = new Sprite[7];
        imgs[1] = diceImg1;
        imgs[2] = diceImg2;
        imgs[3] = diceImg3;
        imgs[4] = diceImg4;
        imgs[5] = diceImg5;
        imgs[6] = diceImg6;
    }

    void Update()
    {
        // While the player-selection panel is open, the start animation waits. It fires on the
        // first frame the panel is inactive and GameStart is still true.
        if (!LocalMultiPlayerPanel.activeSelf)
        {
            // GameStart is cleared right after spawning, so the start animation plays once per
            // true value and not on every frame. It is destroyed 0.8 seconds after it appeared.
            if (GlobalValue.GameStart == true)
            {
                // Spawned at the world origin. destroyStartGameAnim later finds it by its tag, not
                // through this reference.
                Instantiate(StartGameAnim, new Vector3(0, 0, 0), Quaternion.identity);
                GlobalValue.GameStart = false;
                StartCoroutine(destroyStartGameAnim());
            }
        }

        // The value stored under MultiPlayerSelection chooses the layout. 2 uses paired dice (blue
        // with red, or yellow with green), while 3 or 4 keep every die pressable and show and hide
        // the side arrows.
        int MultiPlayerValue = PlayerPrefs.GetInt("MultiPlayerSelection");
        // In 2-player mode BR_Value is tested first, so the yellow/green block is skipped whenever
        // BR_Value is true, even if GY_Value is also true.
        if (MultiPlayerValue == 2)
        {
            if (GlobalValue.BR_Value == true)
            {
                // While blue may roll, its arrow shows and only the blue die can be pressed. The
                // red branch does the same for red.
                if (GlobalValue.dicePlay4Blue == true)
                {
                    LeftB.SetActive(true);
                    diceB.GetComponent<Button>().interactable = true;
                    diceR.GetComponent<Button>().interactable = false;
                }
                else if (GlobalValue.dicePlay4Red == true)
                {
                    RightR.SetActive(true);
                    diceR.GetComponent<Button>().interactable = true;
                    diceB.GetComponent<Button>().interactable = false;
                }
                // Blue's roll is used up (dicePlay4Blue false) and BlueTurn is false, so control
                // passes to red: the blue arrow goes off and the red die is enabled. Because of
                // the else, the red case below is tested only when this one fails.
                if (GlobalValue.dicePlay4Blue == false && GlobalValue.BlueTurn == false)
                {
                    LeftB.SetActive(false);
                    diceR.GetComponent<Button>().interactable = true;
                    diceB.GetComponent<Button>().interactable = false;
                }
                else if (GlobalValue.dicePlay4Red == false && GlobalValue.RedTurn == false)
                {
                    RightR.SetActive(false);
                    diceB.GetComponent<Button>().interactable = true;
                    diceR.GetComponent<Button>().interactable = false;
                }
            }
            else if (GlobalValue.GY_Value == true)
            {
                // Same pattern as blue/red, with yellow as the left die and green as the right.
                if (GlobalValue.dicePlay4Yellow == true)
                {
                    LeftY.SetActive(true);
                    diceY.GetComponent<Button>().interactable = true;
                    diceG.GetComponent<Button>().interactable = false;
                }
                else if (GlobalValue.dicePlay4Green == true)
                {
                    RightG.SetActive(true);
                    diceG.GetComponent<Button>().interactable = true;
                    diceY.GetComponent<Button>().interactable = false;
                }
                if (GlobalValue.dicePlay4Yellow == false && GlobalValue.YellowTurn == false)
                {
                    LeftY.SetActive(false);
                    diceG.GetComponent<Button>().interactable = true;
                    diceY.GetComponent<Button>().interactable = false;
                }
                else if (GlobalValue.dicePlay4Green == false && GlobalValue.GreenTurn == false)
                {
                    RightG.SetActive(false);
                    diceY.GetComponent<Button>().interactable = true;
                    diceG.GetComponent<Button>().interactable = false;
                }
            }
        }
        else if(MultiPlayerValue == 3 || MultiPlayerValue == 4)
        {
            // The 2-player pairing may have switched a die off on an earlier frame.
            diceB.GetComponent<Button>().interactable = true;
            diceR.GetComponent<Button>().interactable = true;
            diceG.GetComponent<Button>().interactable = true;
            diceY.GetComponent<Button>().interactable = true;

            // On a given frame, only the first colour with its flag set, in the order blue, red,
            // green, yellow, gets its arrow shown.
            if (GlobalValue.dicePlay4Blue == true)
                LeftB.SetActive(true);
            else if (GlobalValue.dicePlay4Red == true)
                RightR.SetActive(true);
            else if (GlobalValue.dicePlay4Green == true)
                RightG.SetActive(true);
            else if (GlobalValue.dicePlay4Yellow == true)
                LeftY.SetActive(true);

            // Likewise, only the first colour whose flag is false is hidden. With blue and red
            // both false, LeftB is hidden and RightR keeps its state for this frame.
            if (GlobalValue.dicePlay4Blue == false)
                LeftB.SetActive(false);
            else if (GlobalValue.dicePlay4Red == false)
                RightR.SetActive(false);
            else if (GlobalValue.dicePlay4Green == false)
                RightG.SetActive(false);
            else if (GlobalValue.dicePlay4Yellow == false)
                LeftY.SetActive(false);
        }
       
    }

    public void DiceBtnY()
    {
        // The arrow is hidden on any press, even when the roll below is refused.
        if (LeftY.activeSelf)
        {
            LeftY.SetActive(false);
        }
        // Both checks are needed. dicePlay4Yellow limits this colour to one roll per grant, and
        // moveStop, which all four dice share, blocks every die until it is true again.
        if (GlobalValue.dicePlay4Yellow == true && GlobalValue.moveStop == true)
        {
            dice_audio.Play();
            Instantiate(DiceAnimation, diceY.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Yellow = false;
            GlobalValue.YellowTurn = true;
            // With moveStop false, the guard in every handler fails until moveStop is set back to
            // true.
            GlobalValue.moveStop = false;
            StartCoroutine(destroyDiceClone());
            // Unity's integer Random.Range excludes the upper bound, so the result is 1 to 6,
            // which matches the imgs slots.
            GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
            // sixCount counts back-to-back sixes of the die that rolled last, so a six from one
            // colour followed by a six from another starts a new run.
            if (GlobalValue.Multiplayer_diceNo == 6)
                sixCount = (lastDice == diceY ? sixCount : 0) + 1;
            else
                sixCount = 0;
            lastDice = diceY;
            // On the third six in a row (sixCount reaches 3), the die is rolled again and the count
            // is reset. The reroll can still come up 6.
            if (sixCount > 2)
            {
                GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
                sixCount = 0;
            }
            // The sprite is set from the final value, so after a reroll it shows the reroll.
            diceY.GetComponent<Image>().sprite = imgs[GlobalValue.Multiplayer_diceNo];
        }
    }

    public void DiceBtnG()
    {
        if (RightG.activeSelf)
        {
            RightG.SetActive(false);
        }
        if (GlobalValue.dicePlay4Green == true && GlobalValue.moveStop == true)
        {
            dice_audio.Play();
            Instantiate(DiceAnimation, diceG.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Green = false;
            GlobalValue.GreenTurn = true;
            GlobalValue.moveStop = false;
            StartCoroutine(destroyDiceClone());
            GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
            // Same flow as DiceBtnY. Example: yellow rolls a 6 (sixCount 1), then green rolls a 6.
            // lastDice is diceY, so sixCount becomes 0 + 1 = 1, not 2.
            if (GlobalValue.Multiplayer_diceNo == 6)
                sixCount = (lastDice == diceG ? sixCount : 0) + 1;
            else
                sixCount = 0;
            lastDice = diceG;
            // Example: green rolls 6, 6, 6 with no other die rolling between them. sixCount goes
            // 1, 2, 3, so the third roll is replaced by a fresh 1 to 6 and sixCount returns to 0.
            if (sixCount > 2)
            {
                GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
                sixCount = 0;
            }
            diceG.GetComponent<Image>().sprite = imgs[GlobalValue.Multiplayer_diceNo];
        }
    }
    /// <summary>
    /// Red die handler. It matches DiceBtnY except that it uses the red flags and the RightR arrow.
    /// </summary>
    public void DiceBtnR()
    {
        if (RightR.activeSelf)
        {
            RightR.SetActive(false);
        }
        if (GlobalValue.dicePlay4Red == true && GlobalValue.moveStop == true)
        {
            dice_audio.Play();
            Instantiate(DiceAnimation, diceR.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Red = false;
            GlobalValue.RedTurn = true;
            GlobalValue.moveStop = false;
            StartCoroutine(destroyDiceClone());
            GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
            if (GlobalValue.Multiplayer_diceNo == 6)
                sixCount = (lastDice == diceR ? sixCount : 0) + 1;
            else
                sixCount = 0;
            lastDice = diceR;
            if (sixCount > 2)
            {
                GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
                sixCount = 0;
            }
            diceR.GetComponent<Image>().sprite = imgs[GlobalValue.Multiplayer_diceNo];
        }
    }
    /// <summary>
    /// Blue die handler. It works like DiceBtnY but uses LeftB and the blue flags.
    /// </summary>
    public void DiceBtnB()
    {
        if (LeftB.activeSelf)
        {
            LeftB.SetActive(false);
        }
        if (GlobalValue.dicePlay4Blue == true && GlobalValue.moveStop == true)
        {
            dice_audio.Play();
            Instantiate(DiceAnimation, diceB.transform.position, Quaternion.identity);
            GlobalValue.dicePlay4Blue = false;
            GlobalValue.BlueTurn = true;
            GlobalValue.moveStop = false;
            StartCoroutine(destroyDiceClone());
            GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
            if (GlobalValue.Multiplayer_diceNo == 6)
                sixCount = (lastDice == diceB ? sixCount : 0) + 1;
            else
                sixCount = 0;
            lastDice = diceB;
            if (sixCount > 2)
            {
                GlobalValue.Multiplayer_diceNo = Random.Range(1, 7);
                sixCount = 0;
            }
            diceB.GetComponent<Image>().sprite = imgs[GlobalValue.Multiplayer_diceNo];
        }
    }

    IEnumerator destroyDiceClone()
    {
        // Waits 0.5 s so the roll animation can play before it is removed.
        yield return new WaitForSeconds(0.5f);
        // The clone is looked up by tag instead of through the Instantiate result, so it is
        // removed only if the DiceAnimation prefab carries the tag dice(clone). If several clones
        // exist, only the one the lookup returns is destroyed.
        Destroy(GameObject.FindGameObjectWithTag("dice(clone)"));
    }
    IEnumerator destroyStartGameAnim()
    {
        yield return new WaitForSeconds(0.8f);
        // Found by tag, so it is removed only if StartGameAnim is tagged StartGameAnim.
        Destroy(GameObject.FindGameObjectWithTag("StartGameAnim"));
    }
}
