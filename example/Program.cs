using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the host's part of Unity for the main menu scene. It builds the scene, runs
/// frames of 1/60 s, prints the buttons, toggles and scrollbars the menu draws and the texts it
/// shows whenever they change, clicks the button whose label is typed on a line of standard input
/// (or the point typed as "x y", GUI coordinates from the top left), and prints each level the
/// game asks to load. It ends at the end of its input, once a requested load has had time to
/// happen, or when the game quits.
/// </summary>
public static class Program
{
    const float Step = 1f / 60;
    static string shown = string.Empty, controlsShown = string.Empty, textsShown = string.Empty;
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
            string[] point = line.Split(' ');
            float x, y;
            if (point.Length == 2 && float.TryParse(point[0], out x) && float.TryParse(point[1], out y)) Host.Click(x, y);
            else if (!Host.ClickButton(line)) Console.WriteLine("No button " + line + " is shown.");
            Run(1);
            if (menu.audio.lastPlayed == menu.LockSound) Console.WriteLine("The lock sound plays.");
            menu.audio.lastPlayed = null;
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
        shown = Show("Buttons: ", string.Join("  ", Host.Drawn.Where(d => d.kind == "Button").Select(d => d.text)), shown);
        controlsShown = Show(string.Empty, string.Join("\n", Host.Drawn.Where(d => d.kind != "Button").Select(d => d.kind == "Toggle"
            ? "Toggle at " + (d.rect.x + d.rect.width / 2) + " " + (d.rect.y + d.rect.height / 2)
            : "Scrollbar from " + d.rect.x + " to " + (d.rect.x + d.rect.width) + " at " + (d.rect.y + d.rect.height / 2) + ", now " + d.text)), controlsShown);
        textsShown = Show("Shown:\n", string.Join("\n", Host.Objects.Select(g => g.GetComponent<GUIText>())
            .Where(t => t != null && t.enabled && t.text.Length > 0).Select(t => t.text)), textsShown);
        if (Host.QuitRequested) Console.WriteLine("The game quit.");
    }

    /// <summary>Prints what is drawn now under its heading when it differs from what was.</summary>
    static string Show(string heading, string now, string before)
    {
        if (now != before && now.Length > 0) Console.WriteLine(heading + now);
        return now;
    }
}
