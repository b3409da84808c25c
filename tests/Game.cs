using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does: an empty scene, the scripts' statics at their first values,
/// and PlayerPrefs in a file of its own.
/// </summary>
public abstract class Game : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    static Game()
    {
        foreach (Type t in typeof(MainMenu).Assembly.GetTypes())
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
        }
    }

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        NewRun();
    }

    /// <summary>Starts the game again, as a new process would, with the same PlayerPrefs file.</summary>
    protected static void NewRun()
    {
        foreach (KeyValuePair<FieldInfo, object> f in firstValues)
            f.Key.SetValue(null, f.Value is Array ? ((Array)f.Value).Clone() : f.Value);
        Host.Reset();
    }

    /// <summary>Every test ends with nothing in the console's errors: no script threw and no
    /// message went without its required receiver.</summary>
    public void Dispose()
    {
        File.Delete(prefs);
        if (Host.Errors.Count > 0) Assert.Fail(string.Join("\n", Host.Errors));
    }

    /// <summary>Frames of 1/50 s for this many seconds.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 50); i++) Host.Frame(0.02f);
    }

    /// <summary>Clicks a drawn button and runs a frame for the click and one to show the result.</summary>
    protected static void Click(string label)
    {
        Assert.True(Host.ClickButton(label), label + " is not drawn");
        Run(0.04f);
    }

    /// <summary>Clicks the n-th drawn control of a kind at a fraction of its width.</summary>
    protected static void Click(string kind, int n, float fraction = 0.5f)
    {
        Rect r = Host.Drawn.Where(d => d.kind == kind).ElementAt(n).rect;
        Host.Click(r.x + r.width * fraction, r.y + r.height / 2);
        Run(0.04f);
    }

    /// <summary>A click of the Shoot button with the mouse at a screen point.</summary>
    protected static void Shoot(float x, float y)
    {
        Host.MoveMouse(x, y);
        Host.Press("Shoot");
        Run(0.02f);
        Host.Release("Shoot");
        Run(0.02f);
    }

    /// <summary>A click of the Shoot button on an object of Scene.Buttons.</summary>
    protected static void Shoot(string button)
    {
        Vector2 p = Scene.ScreenPoint(GameObject.Find(button).transform.position);
        Shoot(p.x, p.y);
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    protected static void RunUntil(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 50 && !condition(); i++) Host.Frame(0.02f);
    }
}
