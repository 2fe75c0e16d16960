using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game from the start program in a fresh data folder, and reads what it printed.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Out = Log;
        GameStart.Boot(Data);
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands) GameStart.Command(c);
    }

    /// <summary>Starts the game again on the same data folder, as a relaunch on the phone.</summary>
    protected void Relaunch() { GameStart.Boot(Data); }

    protected string Show() { return GameStart.Show(); }

    protected static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins); } }

    public void Dispose()
    {
        Engine.Reset();
        Engine.Out = Console.Out;
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }
}
