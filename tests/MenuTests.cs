/*
 * xUnit tests that drive the menus the way a player would. Click presses a labelled control, Shoot
 * fires at a screen point, Host.Press and Release hold input actions, and Run advances time.
 * Results are read from PlayerPrefs and PlayerPrefsX, from static state in SavingManager,
 * SurvivalStats, WaveManager and HUD, and from Host.Levels, the level requests in order. OpenMenu
 * builds the main menu and waits half a second so its controls exist before any click. Several
 * tests call NewRun partway to check what a second run loads from the saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Set by OpenMenu; tests read its sounds and texts.
    /// </summary>
    MainMenu menu;

    void OpenMenu()
    {
        menu = MainMenuScene.Build();
        // Without this wait the first Click could come before the menu has started.
        Run(0.5f);
    }

    [Fact]
    public void AcceptingTheTermsSavesThemAndLoadsTheLogoWhileDecliningQuits()
    {
        // All three runs share one prefs store. Run 0 shoots the right box, run 1 the left, and
        // run 2 shoots nothing.
        for (int run = 0; run < 3; run++)
        {
            NewRun();
            GameObject camera = Scene.Object("Main Camera", Vector3.zero, "MainCamera");
            camera.AddComponent<Camera>();
            // The boxes stand at x -3 and x 3 in front of the camera. A shot at three quarters of
            // the width hits Decline on the right; a shot at a quarter hits Accept on the left.
            Scene.Box(Scene.Object("Accept", new Vector3(-3, 0, 10)), new Vector3(5.5f, 10, 1));
            Scene.Box(Scene.Object("Decline", new Vector3(3, 0, 10)), new Vector3(5.5f, 10, 1));
            new GameObject("Terms").AddComponent<TermsOfUse>();
            Run(0.02f);
            // Once accepted, the terms are skipped at once.
            if (run == 2) break;
            Shoot(Screen.width * (run == 0 ? 0.75f : 0.25f), Screen.height / 2);
            // Declining requests quit and saves nothing. Accepting saves AcceptedTerms and
            // requests the logo.
            Assert.Equal(run == 0, Host.QuitRequested);
            Assert.Equal(run == 1, PlayerPrefsX.GetBool("AcceptedTerms"));
            Assert.Equal(run == 1, Host.Levels.Contains("0. Logo"));
        }
        // In the last run no shot was fired, yet the logo is the first level requested.
        Assert.Equal("0. Logo", Host.Levels.First());
    }

    [Fact]
    public void TheFaderFadesInThenFadesOutToTheRequestedLevel()
    {
        OpenMenu();
        Click("[Credits]");
        // Two seconds in, nothing is loaded and the fade texture's alpha is below 0.4. The Credits
        // load comes only after more than 4 s in total, with the camera's audio turned below full
        // volume.
        Run(2);
        Assert.Empty(Host.Levels);
        Assert.True(GameObject.Find("GUI").GetComponent<GUITexture>().color.a < 0.4f);
        RunUntil(() => Host.Levels.Count > 0, 10);
        Assert.Equal(new[] { "7. Credits" }, Host.Levels);
        Assert.True(Time.time > 4);
        Assert.True(Camera.main.audio.volume < 1);
    }

    [Fact]
    public void NewGameOnNormalSavesTheSlotAndLoadsTheCutscenes()
    {
        OpenMenu();
        // What an earlier campaign's save left loaded.
        SavingManager.tempSmokeShot = true;
        SavingManager.tempRejuvenation = 2;
        Click("[Campaign]");
        Click("[Begin The Escape]");
        Click("[Normal]");
        // Normal is stored as difficulty 2. The new slot starts at level 1, log 1 and 1000
        // synthetics, and clears every upgrade, including those set in SavingManager's temp
        // fields.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("LogNumber"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Synthetics"));
        Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
        Assert.False(PlayerPrefsX.GetBool("DualShot"));
        Assert.False(PlayerPrefsX.GetBool("SmokeShot"));
        Assert.Equal(0, PlayerPrefs.GetInt("Rejuvenation"));
        // The slot is written at once, but the cutscenes are requested only later, within 10 s.
        Assert.Empty(Host.Levels);
        Run(10);
        Assert.Equal(new[] { "0. Cutscenes" }, Host.Levels);
    }

    [Fact]
    public void ContinueStaysPutWithoutASaveAndLoadsTheCutscenesWithOne()
    {
        OpenMenu();
        Click("[Campaign]");
        Click("[Continue The Escape]");
        Run(8);
        // With no saved log the button only plays the lock sound. With LogNumber set to 2, the
        // same button loads the cutscenes.
        Assert.Same(menu.LockSound, menu.audio.lastPlayed);
        Assert.Empty(Host.Levels);
        PlayerPrefsX.SetBool("VTC_SurvivalUnlocked", false);
        PlayerPrefs.SetInt("LogNumber", 2);
        Click("[Continue The Escape]");
        Run(8);
        Assert.Equal(new[] { "0. Cutscenes" }, Host.Levels);
    }

    [Fact]
    public void ALockedSurvivalMapStaysLockedAndAnUnlockedOneStartsOnTheChosenDifficulty()
    {
        OpenMenu();
        Click("[Survival]");
        Click("[VT Cells - LOCKED]");
        // A locked map's label ends in LOCKED and plays the lock sound. Once the map is unlocked,
        // the label drops the suffix after a short run, and Hard starts survival with 3000
        // synthetics.
        Assert.Same(menu.LockSound, menu.audio.lastPlayed);
        PlayerPrefsX.SetBool("VTC_SurvivalUnlocked", true);
        Run(0.04f);
        Click("[VT Cells]");
        Click("[Hard]");
        Run(8);
        Assert.Equal(new[] { "2. VT_Cells_A_Survival" }, Host.Levels);
        Assert.True(SavingManager.survivalMode);
        Assert.Equal("Hard", SavingManager.survivalDifficulty);
        Assert.Equal(3000, HUD.Synthetics);
    }

    [Fact]
    public void OptionsChangedAndLeftAreSavedThenLoadedAndAppliedOnTheNextRun()
    {
        // A first start: the terms pick the screen's resolution, then the main menu loads.
        Scene.Object("Main Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
        new GameObject("Terms").AddComponent<TermsOfUse>();
        Run(0.02f);
        // Every object of the terms scene is destroyed so only the main menu remains. By then the
        // terms have set the width to 1920.
        foreach (GameObject go in Host.Objects) Object.Destroy(go);
        OpenMenu();
        Assert.Equal(1920, Screen.width);
        Click("[Options]");
        Click("[Audio]");
        Click("HorizontalScrollbar", 0, 0.5f);
        Click("[<]");
        // Leaving the audio page saves the current resolution index, 10, and leaves the width at
        // 1920.
        Assert.Equal(10, PlayerPrefs.GetInt("CurrentResolution"));
        Assert.Equal(1920, Screen.width);
        Click("[Video]");
        Assert.Equal("[Resolution] : 1920 x 1080", menu.ResolutionText.text);
        // Video page: the two scrollbars are moved and three toggles flipped. Leaving saves index
        // 1, windowed, and applies 800 x 600.
        Click("HorizontalScrollbar", 0, 0.1f);
        Click("HorizontalScrollbar", 1, 0.2f);
        Click("Toggle", 0);
        Click("Toggle", 1);
        Click("Toggle", 2);
        Click("[<]");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentResolution"));
        Assert.False(PlayerPrefsX.GetBool("FullScreen"));
        Assert.Equal(800, Screen.width);
        Assert.False(Screen.fullScreen);

        // The second run checks that the options are loaded back when the menu opens, not merely
        // left in memory. The volume range follows the audio scrollbar set to half.
        NewRun();
        OpenMenu();
        Assert.Equal(1, SavingManager.tempCurrentResolution);
        Assert.Equal(600, Screen.height);
        Assert.Equal(0.86f, RenderSettings.ambientLight.r, 2);
        Assert.False(Screen.fullScreen);
        Assert.Equal(0, QualitySettings.antiAliasing);
        Assert.False(Camera.main.hdr);
        Assert.InRange(AudioListener.volume, 0.5f, 0.6f);
        Click("[Options]");
        Click("[Video]");
        Assert.Equal("[Resolution] : 800 x 600", menu.ResolutionText.text);
    }

    [Fact]
    public void HighScoresListInTheOrderAddScoreKeepsThem()
    {
        SurvivalStats stats = new GameObject("Stats").AddComponent<SurvivalStats>();
        // Scores are added out of wave order. The leaderboard lists them highest wave first, with
        // the difficulty in brackets.
        stats.AddScore("VT Cells", 12, "Easy");
        stats.AddScore("VT Labs", 8, "Hard");
        stats.AddScore("VT Rooftops", 20, "Normal");
        OpenMenu();
        Click("[High Scores]");
        Assert.Equal("1.  Wave 20 - VT Rooftops[Normal]", menu.LeaderboardsText[0].text);
        Assert.Equal("2.  Wave 12 - VT Cells[Easy]", menu.LeaderboardsText[1].text);
        Assert.Equal("3.  Wave 8 - VT Labs[Hard]", menu.LeaderboardsText[2].text);
        // All ten text slots are shown, even unfilled ones, and they are hidden again on leaving.
        Assert.True(menu.LeaderboardsText[9].enabled);
        Click("[<]");
        Assert.False(menu.LeaderboardsText[0].enabled);
    }

    [Fact]
    public void TheJournalPagesThroughTheLogAndContinuesToTheSavedLevel()
    {
        PlayerPrefsX.SetBool("VTC_SurvivalUnlocked", false);
        PlayerPrefs.SetInt("LogNumber", 1);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Scene.Common();
        GameObject journal = new GameObject("Journal");
        journal.AddComponent<AudioSource>();
        JournalHUD hud = Scene.Fill(journal.AddComponent<JournalHUD>());
        // The pages and boxes start hidden, so the test sees the journal open them itself.
        foreach (GameObject log in new[] { hud.log1a, hud.log1b, hud.log1c, hud.nextBox, hud.continueBox }) log.SetActive(false);
        Scene.Box(Scene.Child(hud.nextBox, "NextBoxBorder", Vector3.zero), new Vector3(4, 4, 1));
        Scene.Box(Scene.Child(hud.continueBox, "ContinueBoxBorder", Vector3.zero), new Vector3(4, 4, 1));
        Run(0.1f);
        // Each shot at the screen point turns one page: 1a with Next, then 1b, then 1c where
        // Continue replaces Next. A final shot continues to the saved level 2.
        Assert.True(hud.log1a.activeSelf && hud.nextBox.activeSelf && !hud.continueBox.activeSelf);
        Shoot(683, 384);
        Assert.True(hud.log1b.activeSelf && !hud.log1a.activeSelf);
        Shoot(683, 384);
        Assert.True(hud.log1c.activeSelf && hud.continueBox.activeSelf && !hud.nextBox.activeSelf);
        Shoot(683, 384);
        RunUntil(() => Host.Levels.Count > 0, 10);
        Assert.Equal(new[] { "2. VT_Cells_A" }, Host.Levels);
    }

    [Fact]
    public void PauseShowsThePauseMenuWhoseOptionsSaveAndResumeOrQuit()
    {
        // On a story stage, quitting keeps wave 3. The survival run below resets the wave, kills
        // and minutes to zero.
        WaveManager.CurrentWave = 3;
        Scene.Common();
        PauseMenu pause = Scene.Menus();
        Run(4);
        Host.Press("Pause");
        Run(0.04f);
        Assert.True(PauseMenu.isPaused);
        // Pausing drops the time scale near zero and shows the background; Resume restores a scale
        // of 1.
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(pause.BackgroundGUI.enabled);
        Click("[Options]");
        Click("[Difficulty]");
        Click("[Hard]");
        Assert.Equal("[Difficulty] : Hard", pause.DifficultyText.text);
        Click("[<]");
        // Hard is saved as difficulty 3 once the difficulty page is left.
        Assert.Equal(3, PlayerPrefs.GetInt("Difficulty"));
        Click("[<]");
        Click("[Resume]");
        Assert.False(PauseMenu.isPaused);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.BackgroundGUI.enabled);
        // Pause is released and a frame is run so that the next press in QuitFromThePauseMenu
        // starts from a released key.
        Host.Release("Pause");
        Run(0.04f);
        QuitFromThePauseMenu();
        Assert.Equal(3, WaveManager.CurrentWave);

        NewRun();
        WaveManager.CurrentWave = 6;
        SurvivalStats.totalKilled = 25;
        SurvivalStats.minutes = 4;
        Scene.Common();
        // The survival flag and a SurvivalStats component make quitting reset the run's counters.
        Scene.Menus().Survival = true;
        new GameObject("WaveManager").AddComponent<SurvivalStats>();
        Run(4);
        QuitFromThePauseMenu();
        Assert.Equal(0, WaveManager.CurrentWave);
        Assert.Equal(0, SurvivalStats.totalKilled);
        Assert.Equal(0, SurvivalStats.minutes);
    }

    static void QuitFromThePauseMenu()
    {
        // Opens the pause menu, chooses Quit and confirms with [ + ]. The main menu must be
        // requested within 10 s.
        Host.Press("Pause");
        Run(0.04f);
        Click("[Quit]");
        Click("[ + ]");
        RunUntil(() => Host.Levels.Count > 0, 10);
        Assert.Equal(new[] { "0. Main_Menu" }, Host.Levels);
    }

    [Fact]
    public void GameOverShowsItsScreenAndRetryLoadsTheStageAgain()
    {
        SavingManager.tempCurrentLevel = 4;
        Scene.Common();
        GameOverMenu gameOver = Scene.Menus().GetComponent<GameOverMenu>();
        Scene.Ground();
        Scene.Player(Vector3.zero);
        Run(4);
        // A trigger box named DestroyArea around the player ends the run. Game over is not yet
        // shown after 3 s but is shown by 5 s.
        Scene.Box(Scene.Object("DestroyArea", Vector3.zero), new Vector3(4, 4, 4), true);
        Run(3);
        Assert.False(GameOverMenu.isGameOver);
        Run(2);
        Assert.True(GameOverMenu.isGameOver);
        Assert.True(gameOver.GameOverText.enabled);
        Click("[Retry]");
        RunUntil(() => Host.Levels.Count > 0, 10);
        Assert.Equal(new[] { "3. VT_Labs_A" }, Host.Levels);

        NewRun();
        WaveManager.CurrentWave = 14;
        Scene.Common();
        gameOver = Scene.Menus().GetComponent<GameOverMenu>();
        // Here game over is forced by setting the flag at wave 14 of VT Cells survival. Retry
        // reloads the survival map, clears the wave and the bought DualShot, and restores 3000
        // synthetics.
        gameOver.Survival = gameOver.VTCells = true;
        gameOver.waveManager.AddComponent<SurvivalStats>();
        Run(4);
        StoreManager.DualShot = true;
        GameOverMenu.isGameOver = true;
        Run(0.04f);
        Click("[Retry]");
        RunUntil(() => Host.Levels.Count > 0, 10);
        Assert.Equal(new[] { "2. VT_Cells_A_Survival" }, Host.Levels);
        Assert.Equal(0, WaveManager.CurrentWave);
        Assert.False(StoreManager.DualShot);
        Assert.Equal(3000, HUD.Synthetics);
    }
}
