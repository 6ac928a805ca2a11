using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example host does, from empty prefs and fresh shared state.</summary>
public class GameHost
{
    // GlobalValue's statics as the game starts with them, taken before any game has run.
    static readonly Dictionary<FieldInfo, object> initial = typeof(GlobalValue).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));
    public readonly LudoScene scene;
    readonly StringWriter output = new StringWriter();

    public GameHost(int seed = 1)
    {
        foreach (KeyValuePair<FieldInfo, object> field in initial)
            field.Key.SetValue(null, field.Value);
        ColorSelectScript.No = 0;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(seed);
        Engine.Out = output;
        scene = Program.Start();
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    public string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Command(scene, command);
        return output.ToString();
    }

    public string Show() => scene.Show();

    /// <summary>
    /// Seeds Random so that its next draws are these: (min, max, value) each, as Random.Range(min,
    /// max) gives them, e.g. who starts (1, 3, 1) and a roll (1, 7, 6).
    /// </summary>
    public static void NextRandom(params (int min, int max, int value)[] draws)
    {
        for (int seed = 0; ; seed++)
        {
            System.Random random = new System.Random(seed);
            if (draws.All(d => random.Next(d.min, d.max) == d.value))
            {
                UnityEngine.Random.InitState(seed);
                return;
            }
        }
    }

    /// <summary>
    /// Puts a piece on a counter (-1 home, 0 start, 56 centre): side "P" or "C" against the
    /// computer, a colour "B", "R", "G" or "Y" in the local game.
    /// </summary>
    public void Place(string side, int piece, int counter)
    {
        bool vs = side == "P" || side == "C";
        Set("no" + side + piece, counter);
        Set("outhome" + (vs ? side.ToLower() : side) + piece, counter >= 0 && counter < 56);
        Set("centerHome" + side + piece, counter == 56);
        if (side == "P" && counter >= 0)
            GlobalValue.player1stSix = true;   // a piece out came out on a six
        GameObject[] points = scene.paths[side == "P" ? "Y" : side == "C" ? "G" : side];
        Vector3 at = counter == -1 ? (Vector3)Get("atHome" + side + piece)
            : counter == 0 ? (Vector3)Get("startPos" + side) : points[counter - 1].transform.position;
        (vs ? (GameObject)Get(side + piece) : scene.pieces[side + piece]).transform.position = at;
    }

    public static object Get(string field) => typeof(GlobalValue).GetField(field).GetValue(null);
    public static void Set(string field, object value) => typeof(GlobalValue).GetField(field).SetValue(null, value);

    public GameObject Piece(string name) => scene.pieces[name];

    /// <summary>
    /// The piece a player would tap for the roll ("P" yours against the computer, or a colour "B",
    /// "R", "G", "Y"): one at home on a six, else the one furthest on that can use the roll.
    /// </summary>
    public static string ChoosePiece(string side, int roll)
    {
        string best = null;
        int bestCounter = -2;
        for (int p = 1; p <= 4; p++)
        {
            int n = (int)Get("no" + side + p);
            if (n == -1 && roll == 6)
                return side + p;
            if ((bool)Get("outhome" + (side == "P" ? "p" : side) + p) && n + roll <= 56 && n > bestCounter)
            {
                best = side + p;
                bestCounter = n;
            }
        }
        return best;
    }

    /// <summary>
    /// Runs the next step a player would take until the game is over or the time is up; returns
    /// what the game printed. Fails on a stall: a minute with no roll.
    /// </summary>
    string Play(Func<bool> over, Func<string> nextStep, double seconds)
    {
        StringBuilder printed = new StringBuilder();
        double sinceRoll = 0;
        for (double played = 0; !over() && played < seconds; played += 0.2)
        {
            string output = Do(nextStep() ?? "wait 0.1", "wait 0.1");
            printed.Append(output);
            sinceRoll = output.Contains("sound: dice") ? 0 : sinceRoll + 0.1;
            Assert.True(sinceRoll < 60, "stalled:\n" + Show());
        }
        printed.Append(Do("wait 1"));
        return printed.ToString();
    }

    /// <summary>Plays the game against the computer with that colour until a result panel opens.</summary>
    public string PlayVsComputer(string colour, double seconds = double.MaxValue)
    {
        Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript." + colour);
        return Do("click ColorSelectScript.play") + Play(() => scene.WinPanel.activeSelf, () =>
        {
            if (GlobalValue.dicePlay4Player && GlobalValue.moveStop && !GlobalValue.stop)
                return "click DiceVsComp.DiceBtn";
            // With no piece able to move, a player still taps one that is out to end the turn.
            string piece = ChoosePiece("P", GlobalValue.diceNo) ?? (GlobalValue.outhomep1 ? "P1" : GlobalValue.outhomep2 ? "P2" : GlobalValue.outhomep3 ? "P3" : GlobalValue.outhomep4 ? "P4" : null);
            return GlobalValue.PlayerTurn && !GlobalValue.moveStop && piece != null ? "tap " + piece : null;
        }, seconds);
    }

    /// <summary>Plays the local game, after its setup, until the results show.</summary>
    public string PlayLocal(double seconds = double.MaxValue)
    {
        return Play(() => scene.ResultsShown, () =>
        {
            foreach (string colour in new[] { "Blue", "Red", "Green", "Yellow" })
            {
                string piece = ChoosePiece(colour.Substring(0, 1), GlobalValue.Multiplayer_diceNo);
                if ((bool)Get("dicePlay4" + colour) && GlobalValue.moveStop)
                    return "click DiceMultiPlayer.DiceBtn" + colour.Substring(0, 1);
                if ((bool)Get(colour + "Turn") && !GlobalValue.moveStop && piece != null)
                    return "tap " + piece;
            }
            return null;
        }, seconds);
    }
}
