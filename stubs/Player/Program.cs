// Stand-in for the Unity player: loads the first scene's one object (a GameObject with
// Assets.Scripts.Logic.Boot.Boot) into the engine stand-in and runs frames at a fixed step until the
// game quits or the frame count given with --frames is reached.
using System;
using UnityEngine;

public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        int frames = 600;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length)
            {
                frames = int.Parse(args[++i]);
            }
        }

        EngineLoop.Reset();
        new GameObject("Boot").AddComponent<Assets.Scripts.Logic.Boot.Boot>();
        int frame = 0;
        while (frame < frames && !Application.isQuitting)
        {
            EngineLoop.Frame(FrameTime);
            frame++;
        }
        Console.WriteLine("Player: ran {0} frames ({1:F1} s){2}", frame, Time.time, Application.isQuitting ? ", the game quit" : string.Empty);
        return 0;
    }
}
