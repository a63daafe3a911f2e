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

    /// <param name="setup">Runs before the splash loads, as a new process's state (statics, prefs).</param>
    public World(bool skipTutorial = true, Action setup = null)
    {
        Start(setup);
        if (skipTutorial) Run("press GameManagers Skip");
    }

    void Start(Action setup = null)
    {
        FreshStatics();
        Engine.Reset();
        Engine.Out = Log;
        Engine.PlayerPrefsPath = PrefsFile;
        if (setup != null) setup();
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Run(2f);
    }

    public void Restart(Action setup = null)
    {
        Run("quit");
        Start(setup);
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

    /// <summary>Whether the named object is shown (active in the hierarchy).</summary>
    public bool Shown(string name) { GameObject go = Find(name); return go != null && go.activeInHierarchy; }

    /// <summary>Runs each command in turn.</summary>
    public void Do(params string[] commands) { foreach (string c in commands) Run(c); }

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
