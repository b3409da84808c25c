using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the host's part of Unity for the main menu scene. It builds the scene, runs
/// frames of 1/60 s, prints the buttons the menu draws whenever they change, clicks the button
/// whose label is typed on a line of standard input, and prints each level the game asks to load.
/// It ends at the end of its input, once a requested load has had time to happen, or when the
/// game quits.
/// </summary>
public static class Program
{
    const float Step = 1f / 60;
    static string shown = string.Empty;
    static int levelsShown;

    public static void Main()
    {
        Host.Reset();
        MainMenu menu = MainMenuScene.Build();
        Run(1);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            if (!Host.ClickButton(line)) Console.WriteLine("No button " + line + " is shown.");
            Run(1);
            if (menu.audio.lastPlayed == menu.LockSound) Console.WriteLine("The lock sound plays.");
        }
        // A load asked for fades the screen out first, which takes a few seconds.
        for (int i = 0; i < 30 && CameraFader.loadNextLevel && !Host.QuitRequested; i++) Run(1);
        foreach (string error in Host.Errors) Console.WriteLine("Error: " + error);
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds && !Host.QuitRequested; t += Step)
        {
            Host.Frame(Step);
            for (; levelsShown < Host.Levels.Count; levelsShown++) Console.WriteLine("Load level: " + Host.Levels[levelsShown]);
        }
        string buttons = string.Join("  ", Host.Drawn.Where(d => d.kind == "Button").Select(d => d.text));
        if (buttons != shown && buttons.Length > 0) Console.WriteLine("Buttons: " + buttons);
        shown = buttons;
        if (Host.QuitRequested) Console.WriteLine("The game quit.");
    }
}
