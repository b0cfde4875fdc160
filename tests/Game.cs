using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game once for all tests, as the example does, and keeps what is logged.</summary>
public class Game
{
    static readonly StringWriter log = new StringWriter();
    public readonly string BeforeCrossPromotion, Boot;
    public readonly int BootFrames;

    public Game()
    {
        Console.SetOut(log);
        new GameObject().AddComponent<StartUIZy>();
        Program.Frame();
        BeforeCrossPromotion = Take();
        BootFrames = Program.Boot();
        Program.Run(1);
        Boot = Take();
    }

    /// <summary>What was logged since the last call.</summary>
    public static string Take()
    {
        string taken = log.ToString();
        log.GetStringBuilder().Clear();
        return taken;
    }

    public static int Count(string log, string line) => Regex.Matches(log, Regex.Escape(line)).Count;
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game> { }
