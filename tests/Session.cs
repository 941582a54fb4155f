using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The start, driven by the same commands a player types; the transcript is kept for the test to read.
public sealed class Session : IDisposable
{
    /// <summary>
    /// Kept so Dispose can put the real console back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    public readonly Game game;

    public Session()
    {
        // Redirected before the game is built, so everything it writes lands in the transcript.
        Console.SetOut(output);
        game = new Game();
        // A fixed seed makes each run's random choices repeat from test to test.
        UnityEngine.Random.seed = 1;
    }

    public Manager manager { get { return game.manager; } }

    public string Transcript { get { return output.ToString(); } }

    public Session Do(params string[] lines)
    {
        foreach (string line in lines)
            game.Run(line);
        return this;
    }

    // Plays rounds of a run from their speaker screen, each won at its end as a game's own win sets succeeded.
    public Session WinRounds(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Difficulty 0 waits 250 + 495 = 745 frames; only difficulties 0 to 2 are indexed.
            game.Frames(new[] { 250, 167, 125 }[manager.difficulty] + 495);
            manager.succeeded = true;
            game.Frames(5);
        }
        return this;
    }

    // Opens practice from the title and starts a game's level.
    public Session Practise(int game, int level)
    {
        return Do("click CreditBackground", "wait 0.1", "click " + game, "wait 0.1", "click " + level);
    }

    public static GameObject Find(string name) { return Game.Find(name); }

    public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    // Puts the pointer on a point of the world.
    public void Point(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        Host.Point(p.x, p.y);
    }

    // The texts an object showed, in order, from the transcript.
    public List<string> Shown(string name)
    {
        List<string> texts = new List<string>();
        foreach (string line in Transcript.Split('\n'))
        {
            // Cuts "] ", the name and ": " (name length plus 4), so "[1] Tipper: Score: 3" gives
            // "Score: 3".
            int at = line.IndexOf("] " + name + ": ");
            if (at > 0)
                texts.Add(line.Substring(at + name.Length + 4).TrimEnd('\r'));
        }
        return texts;
    }

    public void Dispose() { Console.SetOut(console); }
}
