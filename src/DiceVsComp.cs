using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dice of the game against the computer, the twin of DiceMultiPlayer. It gives the first roll to
/// whoever ColorSelectScript drew, rolls for the human when the dice button is pressed, and rolls
/// for the computer once GlobalValue.stop has been raised for the dice delay.
/// </summary>
public class DiceVsComp : MonoBehaviour
{
    public Sprite diceImg1, diceImg2, diceImg3, diceImg4, diceImg5, diceImg6;
    private Sprite[] imgs;
    public GameObject dice;
    public GameObject DiceAnimation;
    public GameObject VsCompPanel;
    public GameObject PlayerArrow;
    public AudioSource dice_audio;
    bool computerRoll;

    void Start()
    {
        // Index 0 is left empty so a roll of 1 to 6 picks its face sprite straight from imgs.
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
        // Nothing is rolled while the colour panel is showing.
        if (VsCompPanel.activeSelf)
            return;

        // Once the colour panel is closed, No (1 human, 2 computer) gives the first roll; it is
        // used once.
        if (ColorSelectScript.No != 0)
        {
            if (ColorSelectScript.No == 1)
                GlobalValue.dicePlay4Player = true;
            else
                GlobalValue.stop = true;
            ColorSelectScript.No = 0;
        }

        // stop stays raised for the dice delay, which also keeps the human's dice shut.
        if (GlobalValue.stop && !computerRoll)
        {
            computerRoll = true;
            StartCoroutine(ComputerDice());
        }

        PlayerArrow.SetActive(GlobalValue.dicePlay4Player && !GlobalValue.stop);
    }

    /// <summary>
    /// The human's dice: it rolls only while the human may roll and no move is under way.
    /// </summary>
    public void DiceBtn()
    {
        if (GlobalValue.dicePlay4Player == true && GlobalValue.moveStop == true && GlobalValue.stop == false)
        {
            Roll();
            GlobalValue.dicePlay4Player = false;
            GlobalValue.pause = false;
            GlobalValue.PlayerTurn = true;
            GlobalValue.moveStop = false;
        }
    }

    IEnumerator ComputerDice()
    {
        yield return new WaitForSeconds(1.5f);
        computerRoll = false;
        // A quit during the delay has lowered stop: then there is nothing to roll.
        if (GlobalValue.stop)
        {
            GlobalValue.stop = false;
            GlobalValue.dicePlay4Player = false;
            Roll();
            GlobalValue.ComputerTurn = true;
            GlobalValue.moveStop = false;
        }
    }

    void Roll()
    {
        dice_audio.Play();
        Instantiate(DiceAnimation, dice.transform.position, Quaternion.identity);
        StartCoroutine(destroyDiceClone());
        // Random.Range with int arguments excludes the upper bound, so the result is 1 to 6.
        GlobalValue.diceNo = Random.Range(1, 7);
        dice.GetComponent<Image>().sprite = imgs[GlobalValue.diceNo];
    }

    IEnumerator destroyDiceClone()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.FindGameObjectWithTag("dice(cloneComp)"));
    }
}
