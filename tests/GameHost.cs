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

    static int Counter(int piece) => (int)typeof(GlobalValue).GetField("noP" + piece).GetValue(null);
    static bool Out(int piece) => (bool)typeof(GlobalValue).GetField("outhomep" + piece).GetValue(null);

    /// <summary>The piece a player would tap for this roll: one that can move, else any piece out.</summary>
    public static string ChoosePiece()
    {
        for (int p = 1; p <= 4; p++)
        {
            if (GlobalValue.diceNo == 6 && Counter(p) == -1)
                return "P" + p;
            if (Out(p) && Counter(p) + GlobalValue.diceNo <= 56)
                return "P" + p;
        }
        return Enumerable.Range(1, 4).Where(Out).Select(p => "P" + p).FirstOrDefault();
    }

    /// <summary>
    /// Plays the game against the computer as a player would until a result panel opens; returns
    /// what the game printed. Fails on a stall: a minute with no roll.
    /// </summary>
    public string PlayVsComputer(string colour, double seconds = double.MaxValue)
    {
        Do("click MenuManager.ClickOnVsComp", "click ColorSelectScript." + colour);
        StringBuilder printed = new StringBuilder(Do("click ColorSelectScript.play"));
        double sinceRoll = 0;
        for (double played = 0; !scene.WinPanel.activeSelf && played < seconds; played += 0.2)
        {
            string step = "wait 0.1";
            if (GlobalValue.dicePlay4Player && GlobalValue.moveStop && !GlobalValue.stop)
                step = "click DiceVsComp.DiceBtn";
            else if (GlobalValue.PlayerTurn && !GlobalValue.moveStop && ChoosePiece() != null)
                step = "tap " + ChoosePiece();
            string output = Do(step, "wait 0.1");
            printed.Append(output);
            sinceRoll = output.Contains("sound: dice") ? 0 : sinceRoll + 0.1;
            Assert.True(sinceRoll < 60, "stalled:\n" + Show());
        }
        printed.Append(Do("wait 1"));
        return printed.ToString();
    }

    static readonly string[] ColourNames = { "Blue", "Red", "Green", "Yellow" };

    bool Results => scene.ResultsShown;

    /// <summary>
    /// The local game's piece a player would tap: one at home on a six, else the one furthest on
    /// that can use the roll.
    /// </summary>
    public static string ChooseLocalPiece(string colour)
    {
        string c = colour.Substring(0, 1);
        int roll = GlobalValue.Multiplayer_diceNo;
        string best = null;
        int bestCounter = -2;
        for (int p = 1; p <= 4; p++)
        {
            int n = (int)Get("no" + c + p);
            if (n == -1 && roll == 6)
                return c + p;
            if ((bool)Get("outhome" + c + p) && n + roll <= 56 && n > bestCounter)
            {
                best = c + p;
                bestCounter = n;
            }
        }
        return best;
    }

    /// <summary>
    /// Plays the local game after its setup as its players would until the results show; returns
    /// what the game printed. Fails on a stall: a minute with no roll.
    /// </summary>
    public string PlayLocal(double seconds = double.MaxValue)
    {
        StringBuilder printed = new StringBuilder();
        double sinceRoll = 0;
        for (double played = 0; !Results && played < seconds; played += 0.2)
        {
            string step = "wait 0.1";
            foreach (string colour in ColourNames)
            {
                if ((bool)Get("dicePlay4" + colour) && GlobalValue.moveStop)
                    step = "click DiceMultiPlayer.DiceBtn" + colour.Substring(0, 1);
                else if ((bool)Get(colour + "Turn") && !GlobalValue.moveStop && ChooseLocalPiece(colour) != null)
                    step = "tap " + ChooseLocalPiece(colour);
            }
            string output = Do(step, "wait 0.1");
            printed.Append(output);
            sinceRoll = output.Contains("sound: dice") ? 0 : sinceRoll + 0.1;
            Assert.True(sinceRoll < 60, "stalled:\n" + Show());
        }
        printed.Append(Do("wait 1"));
        return printed.ToString();
    }
}
