using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        FreshStatics();
        GameStart.Boot(Data);
    }

    /// <summary>The game's static fields as a new process has them (read before any game code runs).</summary>
    static readonly FieldInfo[] statics = typeof(GameStart).Assembly.GetTypes()
        .Where(t => t.Namespace == null && !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    static readonly object[] initial = statics.Select(f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null)).ToArray();

    /// <summary>A launch on the phone starts a new process: the game's static fields start afresh.</summary>
    static void FreshStatics()
    {
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, initial[i] is Array a ? a.Clone() : initial[i]);
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands) GameStart.Command(c);
    }

    /// <summary>Starts the game again on the same data folder, as a relaunch on the phone.</summary>
    protected void Relaunch()
    {
        FreshStatics();
        GameStart.Boot(Data);
    }

    protected string Show() { return GameStart.Show(); }

    protected static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins); } }

    public void Dispose()
    {
        Engine.Reset();
        Engine.Out = Console.Out;
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }
}
