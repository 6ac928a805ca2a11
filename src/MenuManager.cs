/*
 * Switches between the main menu, the vs-computer board and the local multiplayer board by turning
 * panel groups on and off. The chosen mode is stored under the PlayerPrefs key Click: 0 before any
 * choice, 1 for vs computer, 2 for local multiplayer. Escape quits the application only while the
 * main menu is showing.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject MenuPanel,
                        LocalMultiPlayer, LocalMultiPlayerDice, LocalMultiPlayerPiece,
                        VsComp, VsCompDice, VsCompPiece,
                        SettingPanel, board;

    // Use this for initialization
    void Start()
    {
        // Written only when the key is missing, so a stored choice survives restarts.
        if(!PlayerPrefs.HasKey("Click"))
            PlayerPrefs.SetInt("Click", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MenuPanel.activeSelf)
                Application.Quit();
        }
    }

    public void ClickOnVsComp()
    {
        Admanager.Instance.showvideo();
        MenuPanel.SetActive(false);
        LocalMultiPlayer.SetActive(false);
        LocalMultiPlayerPiece.SetActive(false);
        LocalMultiPlayerDice.SetActive(false);
        VsComp.SetActive(true);
        VsCompDice.SetActive(true);
        VsCompPiece.SetActive(true);
        PlayerPrefs.SetInt("Click", 1);
    }

    public void LocalMultiplayer()
    {
        Admanager.Instance.showvideo();
        // Only the multiplayer path resets the board rotation to zero, which clears any earlier
        // rotation before the multiplayer layout appears.
        board.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 0);
        MenuPanel.SetActive(false);
        VsComp.SetActive(false);
        VsCompDice.SetActive(false);
        VsCompPiece.SetActive(false);
        LocalMultiPlayer.SetActive(true);
        LocalMultiPlayerDice.SetActive(true);
        LocalMultiPlayerPiece.SetActive(true);
        PlayerPrefs.SetInt("Click", 2);
    }

    public void SettingBtn()
    {
        SettingPanel.SetActive(true);
    }

    /// <summary>
    /// Performs the same panel switch as ClickOnVsComp after a 0.2 s delay, but leaves Click
    /// unchanged and makes no Admanager call.
    /// </summary>
    System.Collections.IEnumerator waitForComBtn()
    {
        yield return new WaitForSeconds(0.2f);
        MenuPanel.SetActive(false);
        LocalMultiPlayer.SetActive(false);
        LocalMultiPlayerPiece.SetActive(false);
        LocalMultiPlayerDice.SetActive(false);
        VsComp.SetActive(true);
        VsCompDice.SetActive(true);
        VsCompPiece.SetActive(true);
    }

    /// <summary>
    /// Multiplayer counterpart of waitForComBtn. Unlike LocalMultiplayer, it neither resets the
    /// board rotation nor writes Click.
    /// </summary>
    System.Collections.IEnumerator waitForMultiBtn()
    {
        yield return new WaitForSeconds(0.2f);
        MenuPanel.SetActive(false);
        VsComp.SetActive(false);
        VsCompDice.SetActive(false);
        VsCompPiece.SetActive(false);
        LocalMultiPlayer.SetActive(true);
        LocalMultiPlayerDice.SetActive(true);
        LocalMultiPlayerPiece.SetActive(true);
    }
}
