/*
 * Plays games against the computer through GameHost, which takes scripted input ("click", "tap",
 * "key", "wait" seconds), returns the printed log of sounds and errors, and renders the scene as
 * text through Show. Tests either play a seeded game to its end, or fix the random draws with
 * StartGame and put pieces on path indices with Place. They then read the outcome from the static
 * GlobalValue fields and PlayerPrefs. The asserts treat index -1 as at home and 56 as the centre.
 */
using UnityEngine;
using Xunit;

public class VsComputerTests
{
    [Theory]
    [InlineData(1, "yellow")]
    [InlineData(2, "blue")]
    [InlineData(3, "red")]
    [InlineData(4, "green")]
    [InlineData(5, "yellow")]
    [InlineData(6, "blue")]
    [InlineData(7, "red")]
    [InlineData(8, "green")]
    public void AWholeGameEndsWithItsResultCounted(int seed, string colour)
    {
        // The seed fixes every random draw, so each row replays one fixed game, and each colour is
        // covered twice.
        GameHost game = new GameHost(seed);
        string printed = game.PlayVsComputer(colour);
        Assert.DoesNotContain("Exception", printed);
        string shown = game.Show();
        // The end screen's text picks the branch, and the single finished game leaves its counter
        // at exactly 1, both in PlayerPrefs and on screen.
        if (shown.Contains("text CongoTxt: Congratulation!"))
        {
            Assert.Contains("effect: Rocket(Clone)", shown);
            Assert.Contains("sound: win", printed);
            Assert.Equal(1, PlayerPrefs.GetInt("Win"));
            Assert.Contains("text win_txt: 1", shown);
        }
        else
        {
            Assert.Contains("text CongoTxt: You Lost", shown);
            Assert.Equal(1, PlayerPrefs.GetInt("Lose"));
            Assert.Contains("text lose_txt: 1", shown);
        }
    }

    /// <summary>A new game against the computer with yellow, its random draws fixed in advance.</summary>
    static GameHost StartGame(params (int, int, int)[] draws)
    {
        GameHost game = new GameHost();
        // Draws are queued in order: the first one decides who starts, using the Human or Computer
        // value below, and each later one is the next dice face, so (1, 7, 3) rolls a 3.
        GameHost.NextRandom(draws);
        game.Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript.yellow", "click ColorSelectScript.play");
        return game;
    }

    /// <summary>
    /// Results of the first draw, naming the side that moves first.
    /// </summary>
    const int Human = 1, Computer = 2;

    [Fact]
    public void APieceLeavesHomeOnlyOnASixAndASixRollsAgain()
    {
        GameHost game = StartGame((1, 3, Human), (1, 7, 3));
        // A 3 can't bring P1 out, so P1 stays at -1 and the turn passes.
        game.Do("click DiceVsComp.DiceBtn", "tap P1", "wait 1");
        Assert.Equal(-1, GlobalValue.noP1);
        Assert.Contains("turn: computer", game.Show());

        // A 6 puts P2 on its start square, index 0, and gives the human another roll.
        game = StartGame((1, 3, Human), (1, 7, 6));
        game.Do("click DiceVsComp.DiceBtn", "tap P2", "wait 1");
        Assert.Equal(0, GlobalValue.noP2);
        Assert.True(GlobalValue.P2.transform.position == GlobalValue.startPosP);
        Assert.Contains("turn: you roll", game.Show());
    }

    [Fact]
    public void ACaptureSendsThePieceHomeAndRollsAgainExceptOnASafeSquare()
    {
        GameHost game = StartGame((1, 3, Human), (1, 7, 3));
        // P1 is the only piece out, so the roll plays without a tap. It moves 9 + 3 = 12, the
        // square C1 holds at its own index 25, so C1 goes home and the capture earns another roll.
        game.Place("P", 1, 9);
        game.Place("C", 1, 25);
        game.Do("click DiceVsComp.DiceBtn", "wait 1.5");
        Assert.Equal(-1, GlobalValue.noC1);
        Assert.True(GlobalValue.C1.transform.position == GlobalValue.atHomeC1);
        Assert.Contains("turn: you roll", game.Show());

        game = StartGame((1, 3, Human), (1, 7, 3));
        // P1 lands on 13 next to C1 at 26, which is a safe square, so both pieces stay and the
        // turn passes.
        game.Place("P", 1, 10);
        game.Place("C", 1, 26);
        game.Do("click DiceVsComp.DiceBtn", "wait 1.2");
        Assert.Equal(13, GlobalValue.noP1);
        Assert.Equal(26, GlobalValue.noC1);
        Assert.Contains("turn: computer", game.Show());
    }

    [Fact]
    public void TheComputerCapturesWhereItLandsNotWhereItPasses()
    {
        GameHost game = StartGame((1, 3, Computer), (1, 7, 6));
        // C2 to C4 are finished at 56, so C1 is the only piece the 6 can move: 10 + 6 = 16.
        game.Place("C", 1, 10);
        for (int c = 2; c <= 4; c++)
            game.Place("C", c, 56);
        game.Place("P", 1, 50);
        game.Place("P", 2, 3);
        game.Do("wait 2.5");
        // Neither human piece is taken, even though C1 moved past one of them.
        Assert.Equal(16, GlobalValue.noC1);
        Assert.Equal(50, GlobalValue.noP1);
        Assert.Equal(3, GlobalValue.noP2);

        game = StartGame((1, 3, Computer), (1, 7, 3));
        // 14 + 3 = 17 lands on P1 at its index 4 and sends P1 home. Half a second later,
        // dicePlay4Player is still false.
        game.Place("C", 1, 14);
        game.Place("P", 1, 4);
        game.Do("wait 2.5");
        Assert.Equal(-1, GlobalValue.noP1);
        Assert.True(GlobalValue.P1.transform.position == GlobalValue.atHomeP1);
        game.Do("wait 0.5");
        Assert.False(GlobalValue.dicePlay4Player);
    }

    [Fact]
    public void ReachingTheCentreRollsAgainAndPassingItIsNotPlayed()
    {
        GameHost game = StartGame((1, 3, Human), (1, 7, 3));
        // 53 + 3 = 56 reaches the centre, which grants another roll.
        game.Place("P", 1, 53);
        game.Do("click DiceVsComp.DiceBtn", "wait 1.5");
        Assert.True(GlobalValue.centerHomeP1);
        Assert.Contains("turn: you roll", game.Show());

        game = StartGame((1, 3, Human), (1, 7, 4));
        game.Place("P", 1, 53);
        // A 4 would take P1 to 57 and P2 to 58, both past the centre, so the tap on P1 does
        // nothing and the turn passes.
        game.Place("P", 2, 54);
        game.Do("click DiceVsComp.DiceBtn", "tap P1", "wait 1.5");
        Assert.Equal(53, GlobalValue.noP1);
        Assert.Contains("turn: computer", game.Show());

        game = StartGame((1, 3, Human), (1, 7, 6));
        // 50 + 6 = 56 finishes P1, and outhomep1 stays false.
        game.Place("P", 1, 50);
        game.Place("P", 2, 10);
        game.Do("click DiceVsComp.DiceBtn", "tap P1", "wait 1.5");
        Assert.True(GlobalValue.centerHomeP1 && !GlobalValue.outhomep1);

        game = StartGame((1, 3, Computer), (1, 7, 6));
        // C2 at 10 could also use the 6, yet the centre sound shows C1 finishing with 50 + 6 = 56.
        game.Place("C", 1, 50);
        for (int c = 2; c <= 4; c++)
            game.Place("C", c, c == 2 ? 10 : 56);
        Assert.Contains("sound: center_piece", game.Do("wait 3"));
        Assert.False(GlobalValue.outhomec1);

        // The computer's roll again after a finish: the human's dice stays shut meanwhile.
        game = StartGame((1, 3, Computer), (1, 7, 1));
        game.Place("C", 1, 55);
        game.Place("P", 1, 10);
        // 55 + 1 finishes C1, and the next wait covers the computer's extra roll.
        game.Do("wait 2.8");
        Assert.DoesNotContain("you roll", game.Show());
        Assert.Contains("sound: dice", game.Do("wait 2.5"));
    }

    [Fact]
    public void TheComputerPlaysByItselfOnceARoll()
    {
        // The computer rolls a 6 (C1 out to 0), then a 3 (C1 to 3), and the turn passes. The final
        // 2 is left for the human's click.
        GameHost game = StartGame((1, 3, Computer), (1, 7, 6), (1, 7, 3), (1, 7, 2));
        game.Do("wait 6");
        Assert.Equal(3, GlobalValue.noC1);
        Assert.Equal(-1, GlobalValue.noC2);
        Assert.Contains("turn: you roll, indicator on computer", game.Show());
        game.Do("click DiceVsComp.DiceBtn", "wait 0.7");
        Assert.DoesNotContain("you roll", game.Show());

        game = StartGame((1, 3, Computer), (1, 7, 2));
        // C1 can't leave home on a 2, so exactly one of C2 to C4 moves, and the index sum grows by
        // 2.
        game.Place("C", 2, 5);
        game.Place("C", 3, 10);
        game.Place("C", 4, 52);
        game.Do("wait 2.5");
        Assert.Equal(5 + 10 + 52 + 2, GlobalValue.noC2 + GlobalValue.noC3 + GlobalValue.noC4);
    }

    [Fact]
    public void WhenNoComputerPieceCanUseTheRollTheTurnPasses()
    {
        GameHost game = StartGame((1, 3, Computer), (1, 7, 4));
        // From 55 and 53 a 4 overshoots 56, and the pieces at home need a six, so nothing moves.
        game.Place("C", 3, 55);
        game.Place("C", 4, 53);
        game.Do("wait 3.5");
        Assert.Equal(55, GlobalValue.noC3);
        Assert.Equal(53, GlobalValue.noC4);
        Assert.Contains("turn: you roll", game.Show());
    }

    [Fact]
    public void ATapOnAPieceAtHomeWithoutASixIsIgnoredAndThePlayerTapsAgain()
    {
        GameHost game = StartGame((1, 3, Human), (1, 7, 2));
        game.Place("P", 1, 5);
        game.Place("P", 2, 20);
        // P3 at home can't use a 2, so the game waits for another tap. P2 then moves 20 + 2 = 22.
        game.Do("click DiceVsComp.DiceBtn", "tap P3", "wait 1");
        Assert.Equal(-1, GlobalValue.noP3);
        Assert.Contains("turn: you move", game.Show());
        game.Do("tap P2", "wait 1");
        Assert.Equal(22, GlobalValue.noP2);
        Assert.Equal(5, GlobalValue.noP1);
    }

    [Fact]
    public void SpreadingLeavesCentrePiecesAndKeepsP2OnItsSquare()
    {
        GameHost game = StartGame((1, 3, Human), (1, 7, 2));
        game.Place("P", 1, 56);
        game.Place("P", 3, 56);
        game.Place("P", 2, 10);
        game.Place("P", 4, 10);
        game.Do("click DiceVsComp.DiceBtn");
        // Index k sits on path entry k - 1, so 56 is entry 55 and 10 is entry 9.
        Vector3 centre = game.scene.paths["Y"][55].transform.position;
        Assert.True(GlobalValue.P2.transform.position == game.scene.paths["Y"][9].transform.position);
        // Moving P4 off square 10 leaves P2 alone there. After a frame, the two pieces at the
        // centre are still on its exact point.
        game.Place("P", 4, 20);
        game.Do("wait 0.1");
        Assert.True(GlobalValue.P1.transform.position == centre);
        Assert.True(GlobalValue.P3.transform.position == centre);
    }

    [Fact]
    public void QuitDuringAGameResetsTheBoardAndANewGamePlays()
    {
        GameHost game = new GameHost(11);
        // Blue is played only part way, then the game is quit from the Escape dialog.
        game.PlayVsComputer("blue", 60);
        Assert.Contains("[", game.Show());
        game.Do("key Escape", "click Quit.Yes");
        string shown = game.Show();
        // The lookahead matches any piece whose bracketed index is not -1, so every piece must be
        // home.
        Assert.DoesNotMatch(@"piece .*\[(?!-1\])", shown);
        Assert.Contains("piece C1 (computer_y1) [-1] (1.79, -1.30, 0.00)", shown);
        Assert.DoesNotContain("Exception", game.PlayVsComputer("red"));
        Assert.Contains("text CongoTxt: ", game.Show());

        game.Do("key Escape", "click Quit.Yes");
        Assert.StartsWith("panels: MenuPanel, VsCompPanel\n", game.Show());
        game.PlayVsComputer("green");
        game.Do("wait 10");
        // The quit blue game adds no result, so only the red and green games are counted.
        Assert.Equal(2, PlayerPrefs.GetInt("Win") + PlayerPrefs.GetInt("Lose"));
    }

    [Fact]
    public void NothingRollsWhileTheColourChoiceShowsAfterAQuit()
    {
        GameHost game = StartGame((1, 3, Computer), (1, 7, 6));
        // By 2.1 seconds, the computer's 6 has put C1 on its start square.
        game.Do("wait 2.1");
        Assert.Equal(0, GlobalValue.noC1);
        game.Do("key Escape", "click Quit.Yes");
        // After the quit, no dice sound plays for four seconds and C1 is back home.
        Assert.DoesNotContain("sound: dice", game.Do("wait 4"));
        Assert.Equal(-1, GlobalValue.noC1);
    }
}
