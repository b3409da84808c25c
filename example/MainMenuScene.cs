/*
 * Builds the main menu scene's objects in code and returns the MainMenu component. It makes a
 * camera tagged MainCamera with a Camera and an AudioSource, and a GUI object tagged CameraFader
 * with a GUITexture and a CameraFader. It also makes an object tagged SavingManager, and the menu
 * object with its own AudioSource. The title and every text sit on a separate child object made by
 * Child. Build then fills the menu's fields with those components, a new skin, white text and new
 * audio clips.
 */
using UnityEngine;

/// <summary>
/// What the main menu scene ("0. Main_Menu") holds, made the way Unity loads it: the camera, the
/// fader, the saving manager and the menu with its texts and sounds. Awake and Start run on the
/// first frame.
/// </summary>
public static class MainMenuScene
{
    public static MainMenu Build()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();

        GameObject gui = new GameObject("GUI") { tag = "CameraFader" };
        gui.AddComponent<GUITexture>();
        gui.AddComponent<CameraFader>();

        new GameObject("SavingManager") { tag = "SavingManager" }.AddComponent<SavingManager>();

        GameObject menuObject = new GameObject("MainMenu");
        menuObject.AddComponent<AudioSource>();
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.Skin = new GUISkin();
        menu.Title = Child<GUITexture>(menuObject, "Title");
        menu.QuitText = Child<GUIText>(menuObject, "QuitText");
        menu.VolumeText = Child<GUIText>(menuObject, "VolumeText");
        menu.MuteVolumeText = Child<GUIText>(menuObject, "MuteVolumeText");
        menu.ResolutionText = Child<GUIText>(menuObject, "ResolutionText");
        menu.AAText = Child<GUIText>(menuObject, "AAText");
        menu.PPEffectText = Child<GUIText>(menuObject, "PPEffectText");
        menu.FullScreenText = Child<GUIText>(menuObject, "FullScreenText");
        menu.BrightnessText = Child<GUIText>(menuObject, "BrightnessText");
        menu.ControlsText = Child<GUIText>(menuObject, "ControlsText");
        menu.TipsText = Child<GUIText>(menuObject, "TipsText");
        menu.LeaderboardsText = new GUIText[10];
        // Makes ten leaderboard rows, as children named LeaderboardsText0 through
        // LeaderboardsText9, one for each slot of the array above.
        for (int i = 0; i < 10; i++) menu.LeaderboardsText[i] = Child<GUIText>(menuObject, "LeaderboardsText" + i);
        menu.TextColor = Color.white;
        menu.ClickingSounds = new[] { new AudioClip(), new AudioClip() };
        menu.LockSound = new AudioClip();
        return menu;
    }

    /// <summary>
    /// Makes an object with the given name, hangs it under the parent's transform, and returns the
    /// T component added to it, so each menu text gets an object of its own.
    /// </summary>
    public static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }
}
