// Stand-in for the Unity player: loads the first scene's one object (a GameObject with
// Assets.Scripts.Logic.Boot.Boot) into the engine stand-in and runs frames at a fixed step until the
// game quits or the frame count given with --frames is reached. The debug menu's screen is not
// drawn: the choices a tester makes in it come as --cheat "<Name>=<Item>" (repeatable) and are
// applied through CheatService before the boot object starts.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        int frames = 600;
        var cheats = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length)
            {
                frames = int.Parse(args[++i]);
            }
            else if (args[i] == "--cheat" && i + 1 < args.Length)
            {
                cheats.Add(args[++i]);
            }
        }

        EngineLoop.Reset();
        foreach (string cheat in cheats)
        {
            int eq = cheat.IndexOf('=');
            Assets.Plugins.Common.Singleton<CheatService>.GetInstance().Apply(eq < 0 ? cheat : cheat.Substring(0, eq), eq < 0 ? string.Empty : cheat.Substring(eq + 1));
        }
        new GameObject("Boot").AddComponent<Assets.Scripts.Logic.Boot.Boot>();
        int frame = 0;
        while (frame < frames && !Application.isQuitting)
        {
            EngineLoop.Frame(FrameTime);
            frame++;
            ShowScreen();
        }
        Console.WriteLine("Player: ran {0} frames ({1:F1} s){2}", frame, Time.time, Application.isQuitting ? ", the game quit" : string.Empty);
        return 0;
    }

    private static readonly Dictionary<UILabel, string> _shown = new Dictionary<UILabel, string>();

    /// <summary>The screen: every active label whose text changed is written once.</summary>
    private static void ShowScreen()
    {
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            string last;
            if (label.isActiveAndEnabled && !string.IsNullOrEmpty(label.text) && (!_shown.TryGetValue(label, out last) || last != label.text))
            {
                _shown[label] = label.text;
                Console.WriteLine("[screen] {0}: {1}", label.name, label.text.Replace("\n", " "));
            }
        }
    }
}
