using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

    public GameObject Piece(string name) => scene.pieces[name];
}
