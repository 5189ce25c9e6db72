// The start: it does what the Unity player does for this game. It registers the scenes, loads the
// first one and runs frames, at most 30 a second in real time, and turns the typed commands into taps,
// drags and other input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public const float FrameTime = 1f / 30f;
    // Unity's default Maximum Allowed Timestep: a frame after a stall is handed no more than this.
    private const float MaxFrameTime = 1f / 3f;

    public static int Main(string[] args)
    {
        Scenes.RegisterAll();
        string firstScene = args.Length > 0 ? args[0] : "Loading";
        if (!SceneManager.HasScene(firstScene))
        {
            Console.WriteLine($"Unknown scene: {firstScene}. Scenes: {string.Join(", ", Scenes.Names)}");
            return 1;
        }

        SceneManager.LoadScene(firstScene);
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        var clock = Stopwatch.StartNew();
        var commands = new Commands(RunFramesRealTime(clock));
        commands.RunFrame();
        while (true)
        {
            if (lines.TryTake(out string line))
            {
                if (!commands.Execute(line))
                {
                    return 0;
                }
                continue;
            }
            if (lines.IsCompleted)
            {
                return 0;
            }
            commands.RunFrame();
        }
    }

    /// <summary>
    /// One frame each 1/30 s at most: wait until the last one started that long ago, then run
    /// one, handed the time measured since the last one started.
    /// </summary>
    private static Action RunFramesRealTime(Stopwatch clock)
    {
        double last = -FrameTime;
        return () =>
        {
            double wait = last + FrameTime - clock.Elapsed.TotalSeconds;
            if (wait > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            double now = clock.Elapsed.TotalSeconds;
            float passed = (float)(now - last);
            last = now;
            Engine.RunFrame(Math.Min(passed, MaxFrameTime), passed);
        };
    }
}
