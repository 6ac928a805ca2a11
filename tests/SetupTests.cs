/*
 * Covers the setup screens and the quit dialog. For the computer mode it checks the colour choice
 * and its effect on prefs, board rotation and pieces. For the local two-, three- and four-player
 * screens it checks the pair, marker and name choices and how they appear once play starts. The
 * quit dialog either returns to play or resets the mode and shows the menu.
 */
using UnityEngine;
using Xunit;

public class SetupTests
{
    [Fact]
    public void VsComputerColourChoiceTurnsTheBoardAndShowsBothSides()
    {
        GameHost game = new GameHost();
        // Red is chosen, then replaced by green: only green's marker stays, the board turns 270,
        // the player gets the green pieces and the computer plays red.
        game.Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript.red");
        Assert.Equal(2, PlayerPrefs.GetInt("ColorSelect"));
        game.Do("click ColorSelectScript.green");
        Assert.Equal(3, PlayerPrefs.GetInt("ComputerColor"));
        string shown = game.Show();
        Assert.Contains("image selectionG: selection", shown);
        Assert.DoesNotContain("selectionR", shown);
        Assert.Contains("board rotation: 270", shown);
        Assert.Contains("piece P1 (player_g1) [-1] (-2.66, -1.30, 0.00)", shown);
        Assert.Contains("piece C4 (computer_r4) [-1] (2.68, -2.26, 0.00)", shown);
        Assert.DoesNotContain("player_y", shown);
        // Play prints the random draw that decides who starts, so either side may have the first
        // turn.
        Assert.Contains("Random No is : ", game.Do("click ColorSelectScript.play"));
        Assert.Matches("turn: (you roll|computer)", game.Show());
        Assert.StartsWith("panels: \n", game.Show());
    }

    [Fact]
    public void VsComputerBackAsksForAnAdAndShowsTheMenu()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.ClickOnVsComp");
        Assert.Contains("ad: video ad requested", game.Do("click ColorSelectScript.Back"));
        Assert.StartsWith("panels: MenuPanel", game.Show());
    }

    [Fact]
    public void TwoPlayerSetupPlaysTheChosenPairWithTypedNames()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2");
        Assert.Contains("image Player_234_selection.Player_2: P2_Select", game.Show());
        // The three-player Play button is not available while the two-player screen is in use.
        Assert.Contains("button MultiPlayer_3_Select.Play3 is not available", game.Do("click MultiPlayer_3_Select.Play3"));
        game.Do("click MultiPlayer_2_Select.GY", "type MultiPlayer_2_Select.InputFieldG Gina", "type MultiPlayer_2_Select.InputFieldY Yann");
        Assert.Contains("image BtnGY: checked", game.Show());
        game.Do("click MultiPlayer_2_Select.Play2", "wait 0.1");
        string shown = game.Show();
        Assert.StartsWith("panels: \n", shown);
        Assert.Contains("text Player3GText: Gina", shown);
        Assert.Contains("text Player4YText: Yann", shown);
        // Only the chosen pair is set up: the names go to green and yellow, no blue piece is shown
        // and Yellow has the dice first.
        Assert.Contains("image diceY: dice6", shown);
        Assert.Contains("piece G1 [-1]", shown);
        Assert.DoesNotContain("piece B1", shown);
        Assert.Contains("turn: Yellow rolls", shown);
    }

    [Fact]
    public void ThreePlayerMarkersNeverShareAColour()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_3");
        // After each press in this mixed order of markers and rows, the three players' colours
        // must all differ; the press is passed as the failure message.
        foreach (string press in new[] { "R_R1", "B_R2", "B_R1", "Y_R3", "Y_R2", "G_R1", "R_R3", "B_R3", "G_R2" })
        {
            game.Do("click MultiPlayer_3_Select." + press);
            int[] colours = { PlayerPrefs.GetInt("Player1Color"), PlayerPrefs.GetInt("Player2Color"), PlayerPrefs.GetInt("Player3Color") };
            Assert.True(colours[0] != colours[1] && colours[1] != colours[2] && colours[0] != colours[2], press);
        }
    }

    [Fact]
    public void ThreeAndFourPlayerSetupsShowTheChosenColours()
    {
        GameHost game = new GameHost();
        // Y_R1 gives field 1 to yellow, 2 to red and 3 to green; Blue is left out and Red, not
        // player 1's yellow, rolls first.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_3", "click MultiPlayer_3_Select.Y_R1",
            "type MultiPlayer_3_Select.InputField1 Ann", "type MultiPlayer_3_Select.InputField2 Bob", "type MultiPlayer_3_Select.InputField3 Cy",
            "click MultiPlayer_3_Select.Play3", "wait 0.1");
        string shown = game.Show();
        Assert.Contains("text Player4YText: Ann", shown);
        Assert.Contains("text Player2RText: Bob", shown);
        Assert.Contains("text Player3GText: Cy", shown);
        Assert.True(!shown.Contains("piece B1"), shown);
        Assert.Contains("turn: Red rolls", shown);

        game = new GameHost();
        // In the four-player game the start animation shows on starting and is gone 0.8 seconds
        // later.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_4", "type MultiPlayer_4_Select.InputFieldR Rita",
            "wait 1", "click MultiPlayer_4_Select.Play4", "wait 0.1");
        shown = game.Show();
        Assert.Contains("text Player2RText: Rita", shown);
        Assert.Contains("piece Y4 [-1]", shown);
        Assert.Contains("turn: Blue rolls", shown);
        Assert.Contains("effect: StartGameAnim(Clone)", shown);
        game.Do("wait 0.8");
        Assert.DoesNotContain("StartGameAnim", game.Show());
    }

    [Fact]
    public void QuitDialogClosesOrResetsTheGamePlayed()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript.yellow", "click ColorSelectScript.play", "key Escape");
        Assert.StartsWith("panels: QuitPanel\n", game.Show());
        game.Do("click Quit.No");
        Assert.StartsWith("panels: \n", game.Show());
        // Moves P1 by hand to counter 7, the seventh point of the yellow path, so Quit.Yes has
        // something to reset: P1 must end on -1 at its home coordinates, with the menu and colour
        // screen shown.
        GlobalValue.noP1 = 7;
        GlobalValue.P1.transform.position = game.scene.paths["Y"][6].transform.position;
        game.Do("key Escape");
        Assert.Contains("ad: video ad requested", game.Do("click Quit.Yes"));
        Assert.StartsWith("panels: MenuPanel, VsCompPanel\n", game.Show());
        Assert.Contains("piece P1 (player_y1) [-1] (-2.66, -1.30, 0.00)", game.Show());

        // Quitting a four-player game leaves no blue piece shown and clears Blue's dice turn.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_4", "click MultiPlayer_4_Select.Play4", "wait 0.1", "key Escape");
        Assert.StartsWith("panels: QuitPanel\n", game.Show());
        game.Do("click Quit.Yes");
        Assert.StartsWith("panels: MenuPanel", game.Show());
        Assert.DoesNotContain("piece B1", game.Show());
        Assert.False(GlobalValue.dicePlay4Blue);
    }
}
