using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The start, driven by the same commands a player types; the transcript is kept for the test to read.
public sealed class Session : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    public readonly Game game;

    public Session()
    {
        Console.SetOut(output);
        game = new Game();
    }

    public Manager manager { get { return game.manager; } }

    public string Transcript { get { return output.ToString(); } }

    public Session Do(params string[] lines)
    {
        foreach (string line in lines)
            game.Run(line);
        return this;
    }

    // The texts an object showed, in order, from the transcript.
    public List<string> Shown(string name)
    {
        List<string> texts = new List<string>();
        foreach (string line in Transcript.Split('\n'))
        {
            int at = line.IndexOf("] " + name + ": ");
            if (at > 0)
                texts.Add(line.Substring(at + name.Length + 4).TrimEnd('\r'));
        }
        return texts;
    }

    public void Dispose() { Console.SetOut(console); }
}
