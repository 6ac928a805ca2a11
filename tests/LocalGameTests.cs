/*
 * Plays the local multiplayer mode through GameHost. Each test builds a fresh host and walks the
 * menus with click and type commands. It then either plays whole matches with PlayLocal, or forces
 * single rolls with Roll and sets counters with Place. The checks cover the printed sounds, the
 * Show() text and GlobalValue's statics. The host's constructor resets GlobalValue and prefs and
 * seeds Random, and tests run one at a time, so no test sees another's shared state.
 */
using UnityEngine;
using Xunit;

public class LocalGameTests
{
    /// <summary>
    /// Both pairs use seed 2: pair names the pair button, and the same letters pick that pair's two
    /// name fields.
    /// </summary>
    [Theory]
    [InlineData(2, "BR")]
    [InlineData(2, "GY")]
    public void ATwoPlayerGameEndsWithTheWinnersAndLosersNames(int seed, string pair)
    {
        GameHost game = new GameHost(seed);
        string[] fields = pair == "BR" ? new[] { "B", "R" } : new[] { "G", "Y" };
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "click MultiPlayer_2_Select." + pair,
            "type MultiPlayer_2_Select.InputField" + fields[0] + " First", "type MultiPlayer_2_Select.InputField" + fields[1] + " Second",
            "click MultiPlayer_2_Select.Play2");
        // No time limit: PlayLocal returns once the results show, and fails the test if a minute
        // passes with no roll.
        string printed = game.PlayLocal();
        Assert.DoesNotContain("Exception", printed);
        // A whole match must include at least one capture, a piece reaching the centre and a win.
        Assert.Contains("sound: out_piece", printed);
        Assert.Contains("sound: center_piece", printed);
        Assert.Contains("sound: win", printed);
        string shown = game.Show();
        Assert.StartsWith("panels: winPanel_2\n", shown);
        Assert.Contains("effect: Rocket(Clone)", shown);
        string[] colours = pair == "BR" ? new[] { "blue", "red" } : new[] { "green", "yellow" };
        // first is the winner's index in colours: 0 if the first colour's _win is 1, else 1, which
        // the next line checks. E.g. if red won and blue_win is 0, first is 1 and red_win must be
        // 1.
        int first = (int)GameHost.Get(colours[0] + "_win") == 1 ? 0 : 1;
        Assert.Equal(1, (int)GameHost.Get(colours[first] + "_win"));
        // First was typed for colours[0] and Second for colours[1], so the winner's name slot and
        // piece image must match first, and the loser's must match the other.
        Assert.Contains("text win_player_name1_2: " + (first == 0 ? "First" : "Second"), shown);
        Assert.Contains("text lose_player_name_2: " + (first == 0 ? "Second" : "First"), shown);
        Assert.Contains("image pieceImg1_2: " + colours[first] + "_piece", shown);
        Assert.Contains("image pieceImg2_2: " + colours[1 - first] + "_piece", shown);
    }

    [Fact]
    public void AThreePlayerGameSkipsTheColourLeftOutAndNamesEachPlayer()
    {
        GameHost game = new GameHost(4);
        // Y_R1 gives name field 1 to yellow, 2 to red and 3 to green, so Blue is left out; names
        // and colours below are in red, green, yellow order.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_3", "click MultiPlayer_3_Select.Y_R1",
            "type MultiPlayer_3_Select.InputField1 Yan", "type MultiPlayer_3_Select.InputField2 Ria", "type MultiPlayer_3_Select.InputField3 Gus",
            "click MultiPlayer_3_Select.Play3");
        string printed = game.PlayLocal();
        Assert.DoesNotContain("Exception", printed);
        // The left-out colour never plays: its piece stays at home and it gets no place.
        Assert.Equal(-1, GlobalValue.noB1);
        Assert.Equal(0, GlobalValue.blue_win);
        string shown = game.Show();
        Assert.StartsWith("panels: winPanel_3\n", shown);
        string[] names = { "Ria", "Gus", "Yan" };
        string[] colours = { "red", "green", "yellow" };
        for (int c = 0; c < 3; c++)
        {
            // A place is 1 or 2 for the winners and 0 for the last. E.g. green_win 0 expects Gus
            // in lose_player_name_3 and green_piece in pieceImg3_3.
            int place = (int)GameHost.Get(colours[c] + "_win");
            string slot = place == 1 ? "win_player_name1_3" : place == 2 ? "win_player_name2_3" : "lose_player_name_3";
            Assert.Contains("text " + slot + ": " + names[c], shown);
            Assert.Contains("image pieceImg" + (place == 0 ? 3 : place) + "_3: " + colours[c] + "_piece", shown);
        }
    }

    [Fact]
    public void AFourPlayerGameGivesPlacesOneToThreeAndTheLast()
    {
        GameHost game = new GameHost(5);
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_4", "type MultiPlayer_4_Select.InputFieldB Bo",
            "type MultiPlayer_4_Select.InputFieldR Ro", "type MultiPlayer_4_Select.InputFieldG Go", "type MultiPlayer_4_Select.InputFieldY Yo",
            "click MultiPlayer_4_Select.Play4");
        Assert.DoesNotContain("Exception", game.PlayLocal());
        string shown = game.Show();
        Assert.StartsWith("panels: winPanel_4\n", shown);
        string[] names = { "Bo", "Ro", "Go", "Yo" };
        string[] colours = { "blue", "red", "green", "yellow" };
        int[] places = new int[4];
        for (int c = 0; c < 4; c++)
        {
            places[c] = (int)GameHost.Get(colours[c] + "_win");
            // Place 0 is the loser's slot; places 1 to 3 pick win_player_name1_4 to
            // win_player_name3_4.
            string slot = places[c] == 0 ? "lose_player_name_4" : "win_player_name" + places[c] + "_4";
            Assert.Contains("text " + slot + ": " + names[c], shown);
        }
        // Sorted, the places must be 0, 1, 2, 3: each colour ranked once, with three winners and
        // one last.
        System.Array.Sort(places);
        Assert.Equal(new[] { 0, 1, 2, 3 }, places);
        Assert.True(GlobalValue.Winner1st && GlobalValue.Winner2nd && GlobalValue.Winner3rd);
    }

    [Fact]
    public void QuitDuringAGameResetsItAndTheNextMatchPlaysToItsResults()
    {
        GameHost game = new GameHost(6);
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_4", "click MultiPlayer_4_Select.Play4");
        // Plays in five-second spans until a second colour has finished, then three seconds more,
        // so the quit comes in a match with places already given.
        while (!GlobalValue.Winner2nd)
            game.PlayLocal(5);
        game.PlayLocal(3);
        // Each colour's dice button is clicked; the assert then expects moveStop false, so a roll
        // is waiting for a piece tap when Escape comes.
        foreach (string colour in new[] { "B", "R", "G", "Y" })
            game.Do("click DiceMultiPlayer.DiceBtn" + colour);
        Assert.False(GlobalValue.moveStop);
        game.Do("key Escape", "click Quit.Yes", "wait 2");
        Assert.StartsWith("panels: MenuPanel", game.Show());
        // Quitting must undo it all: every piece back on counter -1 at its home position, no
        // places and no winner flags.
        foreach (string c in new[] { "B", "R", "G", "Y" })
        {
            for (int p = 1; p <= 4; p++)
            {
                Assert.Equal(-1, (int)GameHost.Get("no" + c + p));
                Assert.True(game.Piece(c + p).transform.position == (Vector3)GameHost.Get("atHome" + c + p));
            }
        }
        Assert.Equal(0, GlobalValue.blue_win + GlobalValue.red_win + GlobalValue.green_win + GlobalValue.yellow_win);
        Assert.False(GlobalValue.Winner1st || GlobalValue.Winner2nd || GlobalValue.Winner3rd);

        // The next match uses the default three colours and must start with Blue rolling.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_3", "click MultiPlayer_3_Select.Play3", "wait 1");
        Assert.Contains("turn: Blue rolls", game.Show());
        string printed = game.PlayLocal();
        Assert.Contains("sound: win", printed);
        Assert.StartsWith("panels: winPanel_3\n", game.Show());
        Assert.Contains("effect: Rocket(Clone)", game.Show());

        game.Do("key Escape", "click Quit.Yes");
        Assert.StartsWith("panels: MenuPanel\n", game.Show());
        // Starting a new match after quitting from the results must not replay the win sound, yet
        // that match must still reach a win of its own.
        Assert.DoesNotContain("sound: win", game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "click MultiPlayer_2_Select.Play2", "wait 1"));
        Assert.Contains("sound: win", game.PlayLocal());
    }

    [Fact]
    public void ASecondTwoPlayerMatchPlaysThePairStillShown()
    {
        GameHost game = new GameHost(7);
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "click MultiPlayer_2_Select.GY", "click MultiPlayer_2_Select.Play2");
        // Only ten seconds are played, so the quit comes mid-match.
        game.PlayLocal(10);
        game.Do("key Escape", "click Quit.Yes", "click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2");
        // The GY pair chosen before the quit is still checked, and Play2 starts that pair, Yellow
        // first, without it being chosen again.
        Assert.Contains("image BtnGY: checked", game.Show());
        game.Do("click MultiPlayer_2_Select.Play2", "wait 0.5");
        Assert.Contains("turn: Yellow rolls", game.Show());
    }

    [Fact]
    public void AFourPlayerGameRollsAfterTheTwoPlayerScreenWasSeen()
    {
        GameHost game = new GameHost(3);
        // Opening the two-player screen before switching to four players must not keep the
        // four-player game from rolling.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "wait 0.2",
            "click Player_234_selection.Player_4", "click MultiPlayer_4_Select.Play4", "wait 1");
        string printed = game.PlayLocal(20);
        // Split yields one more part than there are dice sounds, so more than 8 parts means at
        // least 8 rolls in 20 seconds; e.g. 8 sounds give 9 parts.
        Assert.True(printed.Split("sound: dice").Length > 8, game.Show());
    }

    /// <summary>
    /// Seed 1 and the default pair, which the tests below roll as Blue and Red.
    /// </summary>
    static GameHost StartTwoPlayers()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "click MultiPlayer_2_Select.Play2");
        return game;
    }

    static string Roll(GameHost game, string colour, int value, params string[] then)
    {
        // Fixes only the next Random.Range(1, 7) draw to value; later draws follow from the seed
        // found.
        GameHost.NextRandom((1, 7, value));
        game.Do("click DiceMultiPlayer.DiceBtn" + colour);
        game.Do(then);
        return game.Show();
    }

    [Fact]
    public void APieceLeavesHomeOnASixAndATapThatCannotMoveIsIgnored()
    {
        GameHost game = StartTwoPlayers();
        // A 4 with every blue piece at home: the tap on B1 does nothing and Blue is still to move.
        Assert.Contains("turn: Blue moves", Roll(game, "B", 4, "tap B1", "wait 0.3"));
        // Given a second, the turn passes to Red and B1 stays at home.
        Assert.Contains("turn: Red rolls", Roll(game, "B", 4, "wait 1"));
        Assert.Equal(-1, GlobalValue.noB1);
        // A six brings R2 out to its start square and gives Red another roll.
        Assert.Contains("turn: Red rolls", Roll(game, "R", 6, "tap R2", "wait 0.5"));
        Assert.True(game.Piece("R2").transform.position == GlobalValue.startPosR);
        // With a 3, a tap on R1 at home is ignored; a tap on R2 moves it from counter 0 to 3 and
        // passes the turn to Blue.
        Assert.Contains("turn: Red moves", Roll(game, "R", 3, "tap R1", "wait 0.5"));
        Assert.Contains("turn: Blue rolls", game.Do("tap R2", "wait 1") + game.Show());
        Assert.Equal(3, GlobalValue.noR2);
        Assert.Equal(-1, GlobalValue.noR1);
    }

    [Fact]
    public void ACaptureSendsThePieceHomeAndRollsAgainExceptOnASafeSquare()
    {
        GameHost game = StartTwoPlayers();
        // Blue on 17 rolling 3 lands on 20, which the asserts expect to share a square with Red's
        // counter 7: R1 goes home and Blue rolls again.
        game.Place("B", 1, 17);
        game.Place("R", 1, 7);
        Assert.Contains("turn: Blue rolls", Roll(game, "B", 3, "tap B1", "wait 1"));
        Assert.Equal(-1, GlobalValue.noR1);
        Assert.True(game.Piece("R1").transform.position == GlobalValue.atHomeR1);

        // One square further on, 21 and 8 share a safe square: R1 stays, both safe-zone flags are
        // set and the turn passes with no extra roll.
        game.Place("B", 1, 18);
        game.Place("R", 1, 8);
        Assert.Contains("turn: Red rolls", Roll(game, "B", 3, "tap B1", "wait 1"));
        Assert.Equal(8, GlobalValue.noR1);
        Assert.True(GlobalValue.safeZoneR1 && GlobalValue.safeZoneB1);
    }

    [Fact]
    public void ReachingTheCentreRollsAgainAndPassingItIsNotPlayed()
    {
        GameHost game = StartTwoPlayers();
        // 53 + 3 = 56 is the centre: B1 is finished, is no longer out, and Blue rolls again.
        game.Place("B", 1, 53);
        Assert.Contains("turn: Blue rolls", Roll(game, "B", 3, "tap B1", "wait 1"));
        Assert.True(GlobalValue.centerHomeB1 && !GlobalValue.outhomeB1);

        // 53 + 4 = 57 and 54 + 4 = 58 both pass 56, so the tap on B2 is ignored, the turn goes to
        // Red and B2 stays on 53.
        game.Place("B", 2, 53);
        game.Place("B", 3, 54);
        Assert.Contains("turn: Blue moves", Roll(game, "B", 4, "tap B2", "wait 0.3"));
        Assert.Contains("turn: Red rolls", game.Do("wait 1") + game.Show());
        Assert.Equal(53, GlobalValue.noB2);
    }

    [Fact]
    public void TheDicePassesClockwiseAmongTheColoursStillPlaying()
    {
        GameHost game = new GameHost();
        // Y_R1 leaves Blue out, so the order is Red, Green, Yellow and back to Red; a 1 with no
        // piece out passes the turn.
        game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_3", "click MultiPlayer_3_Select.Y_R1", "click MultiPlayer_3_Select.Play3", "wait 0.1");
        Assert.Contains("turn: Red rolls", game.Show());
        Assert.Contains("turn: Green rolls", Roll(game, "R", 1, "wait 1"));
        Assert.Contains("turn: Yellow rolls", Roll(game, "G", 1, "wait 1"));
        Assert.Contains("turn: Red rolls", Roll(game, "Y", 1, "wait 1"));
        // With three red pieces finished and one on 55, a 1 finishes Red: it takes place 1 and the
        // turn moves on instead of Red rolling again.
        for (int p = 1; p <= 3; p++)
            game.Place("R", p, 56);
        game.Place("R", 4, 55);
        Assert.Contains("turn: Green rolls, red place 1", Roll(game, "R", 1, "tap R4", "wait 1"));
        Assert.True(GlobalValue.Winner1st);
        // Red is then skipped: the turn goes from Yellow straight to Green.
        Assert.Contains("turn: Yellow rolls, red place 1", Roll(game, "G", 1, "wait 1"));
        Assert.Contains("turn: Green rolls, red place 1", Roll(game, "Y", 1, "wait 1"));
    }
}
