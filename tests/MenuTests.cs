/*
 * Checks the main menu, settings, sound toggles, rating and sharing. Each test starts from a fresh
 * GameHost and checks the printed lines, the panel list at the top of Show() and Engine's quit
 * flag. One test instead runs Program.Main twice on scripted standard input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensEachScreenAndEscapeQuits()
    {
        GameHost game = new GameHost();
        // Entering the computer mode and picking a colour asks for a video ad, and so does
        // entering the local mode.
        Assert.Contains("ad: video ad requested", game.Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript.yellow"));
        Assert.StartsWith("panels: VsCompPanel\n", game.Show());
        game.Do("click ColorSelectScript.Back");
        Assert.Contains("ad: video ad requested", game.Do("click MenuManager.LocalMultiplayer"));
        Assert.StartsWith("panels: LocalMultiPlayer\n", game.Show());
        game.Do("click Player_234_selection.Back", "click MenuManager.SettingBtn");
        Assert.StartsWith("panels: MenuPanel, SettingPanel\n", game.Show());
        // After MainSettingBtn, Escape quits the application; the next test expects Escape on the
        // local screen not to.
        game.Do("click SettingScript.MainSettingBtn");
        Assert.Contains("application quit", game.Do("key Escape"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void EscapeOnAnotherScreenDoesNotQuit()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.LocalMultiplayer", "key Escape");
        Assert.False(Engine.quitRequested);
    }

    [Fact]
    public void SettingsCloseAndRulesOpenAfterAnAd()
    {
        GameHost game = new GameHost();
        // tapBtn closes settings; Rules asks for an ad and stacks the rules over settings, and
        // OKBtn closes only the rules.
        game.Do("click MenuManager.SettingBtn", "click SettingScript.tapBtn");
        Assert.StartsWith("panels: MenuPanel\n", game.Show());
        game.Do("click MenuManager.SettingBtn");
        Assert.Contains("ad: video ad requested", game.Do("click SettingScript.Rules"));
        Assert.StartsWith("panels: MenuPanel, SettingPanel, RulesPanel\n", game.Show());
        game.Do("click SettingScript.OKBtn");
        Assert.StartsWith("panels: MenuPanel, SettingPanel\n", game.Show());
    }

    [Fact]
    public void SoundAndMusicTogglesSurviveARestart()
    {
        // Both runs work in a fresh temporary folder as the working directory; the finally block
        // restores the old one, since the working directory is process-wide.
        string folder = Directory.CreateTempSubdirectory().FullName;
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            // Only resets GlobalValue and prefs before the first run; the instance is not used.
            new GameHost();
            RunProgram("click MenuManager.SettingBtn\nclick SoundManager.sound\nclick SoundManager.BGsound\n");
            // With prefs cleared between the runs, the second run shows the toggles off only if
            // they outlived that clearing, as a restart needs.
            PlayerPrefs.DeleteAll();
            string shown = RunProgram("click MenuManager.SettingBtn\nshow\n");
            Assert.Contains("image SoundManager.sound: Volume_off", shown);
            Assert.Contains("image SoundManager.BGsound: music_off", shown);
            Assert.Contains("sound: bg_music (muted)", shown);
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
        }
    }

    static string RunProgram(string input)
    {
        // Points Engine.Out at a new writer, feeds the lines to Program.Main as standard input and
        // returns all it printed; Engine.Out stays on that writer afterwards.
        StringWriter output = new StringWriter();
        Engine.Out = output;
        Console.SetIn(new StringReader(input));
        Program.Main(new string[0]);
        return output.ToString();
    }

    [Fact]
    public void SoundToggleMutesEffectsAndMusicToggleMutesMusic()
    {
        GameHost game = new GameHost();
        game.Do("click MenuManager.SettingBtn", "click SoundManager.sound");
        // With effects muted, the dice sound prints as muted, while the music volume stays 1 until
        // its own toggle sets it to 0.
        Assert.Contains("sound: dice (muted)", game.Do("click MenuManager.LocalMultiplayer", "click Player_234_selection.Player_2", "click MultiPlayer_2_Select.Play2", "wait 0.1", "click DiceMultiPlayer.DiceBtnB"));
        Assert.Equal(1, game.scene.bgMusic.volume);
        game.Do("click SoundManager.BGsound");
        Assert.Equal(0, game.scene.bgMusic.volume);
    }

    [Fact]
    public void RateOpensTheStorePageAndShareStartsTheAndroidShare()
    {
        GameHost game = new GameHost();
        // The identifier is set after the host starts, and both the store link and the shared text
        // are built from it.
        Application.identifier = "org.test.ludo";
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=org.test.ludo", game.Do("click ShareAndRate.rate"));
        string shared = game.Do("click ShareAndRate.OnAndroidTextSharingClick", "wait 0.1");
        Assert.Contains("android share \"Share Via\": action android.intent.action.SEND, type text/plain", shared);
        Assert.Contains("subject: This Game is Owsome", shared);
        Assert.Contains("details?id=org.test.ludo", shared.Substring(shared.IndexOf("text:")));
    }
}
