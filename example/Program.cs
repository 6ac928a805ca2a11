// The example host: it starts the game as Unity would, then turns typed commands into button
// presses, keys, taps and waits, printing what the game prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the scene from standard input, one command per line, until end of input or
/// Engine.quitRequested, with PlayerPrefs loaded from and saved to PrefsFile around the run.
/// </summary>
public static class Program
{
    public const string PrefsFile = "PlayerPrefs.txt";

    public static int Main(string[] args)
    {
        // Options come in pairs; stopping before the last argument skips a trailing flag with no
        // value. A bad seed throws here, outside the command loop's catch.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seed")
                UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            else if (args[i] == "--identifier")
                Application.identifier = args[i + 1];
        }
        // Loaded before the scene is built, so scripts see stored prefs from the first frame.
        Engine.LoadPrefs(PrefsFile);
        LudoScene scene = Start();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Blank and # lines are skipped without echo.
            if (line.Trim() == "" || line.TrimStart().StartsWith("#"))
                continue;
            Engine.Print("> " + line.Trim());
            try
            {
                Command(scene, line.Trim());
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is KeyNotFoundException || e is FormatException || e is ArgumentException || e is NullReferenceException)
            {
                // Only the listed exception types end up here, such as an unknown name in a
                // lookup; the loop then goes on with the next line.
                Engine.Print("cannot do that: " + line.Trim());
            }
        }
        // Reached on end of input or a quit request.
        Engine.SavePrefs(PrefsFile);
        return 0;
    }

    /// <summary>Builds the scene, starts the music that plays on load and runs the first frame.</summary>
    public static LudoScene Start()
    {
        // Engine.Reset runs before the constructor creates the scene's objects.
        Engine.Reset();
        LudoScene scene = new LudoScene();
        Engine.Frame();
        scene.bgMusic.Play();
        return scene;
    }

    public static void Command(LudoScene scene, string line)
    {
        // At most three words, so "type MultiPlayer_4_Select.InputFieldB Big Red" keeps "Big Red"
        // whole.
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "click":
                Click(scene, words[1]);
                break;
            case "type":
                string[] target = words[1].Split('.');
                // words[1] is "Script.field"; the field must hold a GameObject with an InputField,
                // and with no third word the text is cleared.
                object field = scene.scripts[target[0]].GetType().GetField(target[1]).GetValue(scene.scripts[target[0]]);
                ((GameObject)field).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "tap":
                // Two-letter names starting with P or C, like "C3", are GlobalValue slots; others,
                // like "B1" or "player_y1", come from scene.pieces. The press lands at the piece's
                // world position.
                GameObject piece = words[1].Length == 2 && "PC".Contains(words[1][0])
                    ? (GameObject)typeof(GlobalValue).GetField(words[1]).GetValue(null)
                    : scene.pieces[words[1]];
                Engine.PressMouse(piece.transform.position);
                break;
            case "wait":
                // Invariant culture, so "0.5" parses the same on every machine.
                Engine.Run(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                // wait and show return without the extra frame that the other commands run.
                return;
            case "show":
                Engine.Print(scene.Show());
                return;
            default:
                Engine.Print("unknown command: " + words[0] + " (click, type, key, tap, wait, show)");
                return;
        }
        // One frame after each click, type, key or tap.
        Engine.Frame();
    }

    /// <summary>A button press: the handler runs only while its button is shown and interactable.</summary>
    static void Click(LudoScene scene, string handler)
    {
        if (!scene.buttons.TryGetValue(handler, out GameObject button))
        {
            Engine.Print("no button for " + handler);
            return;
        }
        if (!button.activeInHierarchy || !button.GetComponent<Button>().interactable)
        {
            Engine.Print("button " + handler + " is not available");
            return;
        }
        string[] parts = handler.Split('.');
        MonoBehaviour script = scene.scripts[parts[0]];
        try
        {
            // Calls the public parameterless method of that name; an exception inside it arrives
            // wrapped in TargetInvocationException and is printed below.
            script.GetType().GetMethod(parts[1]).Invoke(script, null);
        }
        catch (TargetInvocationException e)
        {
            Engine.Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + parts[0] + ")");
        }
    }
}
