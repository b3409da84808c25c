using System;
using System.IO;
using System.Reflection;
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

    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        foreach (Type t in typeof(MainMenu).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
        }
        Host.Reset();
    }

    public void Dispose()
    {
        File.Delete(prefs);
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
}
