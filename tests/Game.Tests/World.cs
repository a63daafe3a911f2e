using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as the host starts it, in a fresh process's state: its own PlayerPrefs
/// file, the game's statics as they start, the scenes built by the example's builder. Restart()
/// quits and starts again on the same file, as a second run does.
/// </summary>
public class World : IDisposable
{
    static Dictionary<FieldInfo, object> _statics;
    public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
    public readonly StringWriter Log = new StringWriter();

    public World(bool skipTutorial = true)
    {
        Start();
        if (skipTutorial) Run("press GameManagers Skip");
    }

    void Start()
    {
        FreshStatics();
        Engine.Reset();
        Engine.Out = Log;
        Engine.PlayerPrefsPath = PrefsFile;
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Run(2f);
    }

    public void Restart()
    {
        Run("quit");
        Start();
    }

    public void Run(string command)
    {
        TextWriter console = Console.Out;
        Console.SetOut(Log);
        try
        {
            Program.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    public void Wait(float seconds) { Engine.Run(seconds); }

    public GameObject Find(string name) { return Engine.FindAny(name); }

    /// <summary>What the game logged since the last call.</summary>
    public string TakeLog()
    {
        string text = Log.ToString();
        Log.GetStringBuilder().Clear();
        return text;
    }

    // The game's static fields as a new process has them.
    static void FreshStatics()
    {
        if (_statics == null)
        {
            _statics = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(Managers).Assembly.GetTypes())
            {
                if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsLiteral && !t.ContainsGenericParameters) _statics[f] = f.GetValue(null);
            }
            foreach (Type t in new[] { typeof(Program) })
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) _statics[f] = f.GetValue(null);
        }
        foreach (KeyValuePair<FieldInfo, object> kv in _statics) kv.Key.SetValue(null, kv.Value);
    }

    public void Dispose()
    {
        Assert.Equal(0, Engine.Exceptions);
        File.Delete(PrefsFile);
    }
}
