/*
 * Runs the main menu as a small state machine keyed by the Panel string. On each OnGUI pass it
 * places the GUIText labels, draws the GUI controls of the current panel, and changes Panel when
 * one is clicked. Layout scales from TextOffset, TitleSize and the skin sizes, which the Resize
 * coroutine sets from the screen height after a short wait. Settings and save data live in static
 * temp fields on SavingManager: the Video and Audio panels edit them and then save through the
 * tagged SavingManager instance. Starting a game resets those fields, or the StoreManager statics,
 * and asks the tagged CameraFader to load a scene.
 */
using System;
[System.Serializable]
public class MainMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Assigned to GUI.skin on every OnGUI pass. Resize writes its button font size, scrollbar
    /// heights and toggle size straight into this object, so anything else holding the same GUISkin
    /// sees those sizes too.
    /// </summary>
    public UnityEngine.GUISkin Skin;
    public UnityEngine.GUITexture Title;
    /// <summary>
    /// Shared prompt line for the Quit, NewGame and SurvivalDifficulty panels. OnGUI clears it
    /// whenever Panel is not "Quit", and the other two panels then rewrite it later in the same
    /// pass.
    /// </summary>
    public UnityEngine.GUIText QuitText;
    public UnityEngine.GUIText VolumeText;
    public UnityEngine.GUIText MuteVolumeText;
    public UnityEngine.GUIText ResolutionText;
    public UnityEngine.GUIText AAText;
    public UnityEngine.GUIText PPEffectText;
    public UnityEngine.GUIText FullScreenText;
    public UnityEngine.GUIText BrightnessText;
    public UnityEngine.GUIText ControlsText;
    public UnityEngine.GUIText TipsText;
    /// <summary>
    /// Applied to the material of every child GUIText at the end of each Resize run, whatever the
    /// screen height tier.
    /// </summary>
    public UnityEngine.Color TextColor;
    public UnityEngine.Texture2D cursorTexture;
    public UnityEngine.CursorMode cursorMode = UnityEngine.CursorMode.Auto;
    /// <summary>
    /// Must hold at least one clip, because PlayClickSound indexes it with a random value from 0 up
    /// to Length - 1.
    /// </summary>
    public UnityEngine.AudioClip[] ClickingSounds;
    public UnityEngine.AudioClip LockSound;
    /// <summary>
    /// Needs at least ten entries, since OnGUI shows or hides indexes 0 to 9 on every pass.
    /// </summary>
    public UnityEngine.GUIText[] LeaderboardsText;
    /// <summary>
    /// Takes the values "Main", "Campaign", "Survival", "SurvivalDifficulty", "NewGame", "Options",
    /// "Video", "Audio", "Controls", "Leaderboards", "Tips", "Quit" and "Loading". "Loading"
    /// matches no block that draws buttons, so the menu stays inert once a scene load starts.
    /// </summary>
    private string Panel = "Main";
    /// <summary>
    /// Base layout unit in pixels: 60, 45, 35 or 25 by height tier. Rows sit whole or fractional
    /// multiples of it from the screen centre, and button widths are multiples of it. It is 0 until
    /// the first Resize finishes, and stays 0 on screens under 480 pixels high.
    /// </summary>
    private float TextOffset;
    /// <summary>
    /// Pixel width and height of the title texture, always at a 4:1 ratio across the tiers Resize
    /// sets, for example 512 x 128 at 1080 or more.
    /// </summary>
    private UnityEngine.Vector2 TitleSize;
    /// <summary>
    /// Reresolution adds to this without resetting it, so it equals Res.Length after the single
    /// call Awake makes. It bounds the resolution scrollbar.
    /// </summary>
    private int numOfResolutions;
    /// <summary>
    /// Index into Res chosen on the Video panel. It starts at the last index, and the saved value
    /// replaces it once one exists.
    /// </summary>
    private int currentResolution;
    /// <summary>
    /// Holds the Screen.resolutions array.
    /// </summary>
    private UnityEngine.Resolution[] Res;
    /// <summary>
    /// Fetched again by tag on every OnGUI pass before any panel uses it.
    /// </summary>
    private SavingManager savingManager;
    /// <summary>
    /// Holds "VTC", "VTL", "VTCS" or "VTR", set by the Survival panel buttons. It picks the scene
    /// on the SurvivalDifficulty panel.
    /// </summary>
    private string survivalLevel = string.Empty;
    public MainMenu()
    {
    }
    public virtual void Awake()
    {
        // The zero hotspot puts the click point at the texture's top-left corner.
        UnityEngine.Cursor.SetCursor(this.cursorTexture, UnityEngine.Vector2.zero, this.cursorMode);
        // Must run before the PlayerPrefs check below, because the else branch stores the default
        // index that this call sets.
        this.Reresolution();
        // The coroutine applies sizes after its quarter-second wait. OnGUI also starts it on every
        // pass.
        this.StartCoroutine_Auto(this.Resize());
        UnityEngine.Screen.showCursor = true;
        // An object tagged SavingManager must exist here. LoadOptions reads the saved options
        // before the branch below uses SavingManager.tempCurrentResolution.
        SavingManager manager = UnityEngine.GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();
        manager.LoadOptions();
        // The Video panel starts from the saved resolution, once one has been saved; until then
        // the options hold the one in use, the last, as TermsOfUse set it.
        if (UnityEngine.PlayerPrefs.HasKey("CurrentResolution")) {
            this.currentResolution = SavingManager.tempCurrentResolution;
        } else {
            SavingManager.tempCurrentResolution = this.currentResolution;
        }
    }
    /// <summary>
    /// Waits 0.25 s, then picks a size tier from Screen.height and writes TextOffset, the skin
    /// sizes, TitleSize and every child GUIText font size. For example, a 900-pixel-high screen
    /// falls into the 768 tier: TextOffset 45, font 17, scrollbar 12.5, toggle 20, title 416 x 104.
    /// </summary>
    public virtual System.Collections.IEnumerator Resize()
    {
        // Only used for font sizes, which are ints, so the cast truncates 17.5 to 17 for both the
        // button and the GUIText fonts.
        float minHeight768Font = 17.5f;
        yield return new UnityEngine.WaitForSeconds(0.25f);
        // Collects the GUIText components on this object and its children, so labels placed under
        // the menu object pick up the tier font and TextColor.
        UnityEngine.Component[] texts = this.GetComponentsInChildren(typeof(UnityEngine.GUIText));
        // Tiers are checked from the largest down, so the first height limit met wins. Under 480
        // pixels none matches and the earlier sizes stay.
        if (UnityEngine.Screen.height >= 1080) {
            this.TextOffset = 60;
            this.Skin.button.fontSize = 20;
            this.Skin.horizontalScrollbar.fixedHeight = 15;
            this.Skin.horizontalScrollbarThumb.fixedHeight = 15;
            this.Skin.toggle.fixedHeight = 22;
            this.Skin.toggle.fixedWidth = 22;
            this.TitleSize.x = 512;
            this.TitleSize.y = 128;
            {
                int i;
                i = 0;
                for (; i < texts.Length; ++i) {
                    ((UnityEngine.GUIText)texts[i]).fontSize = 20;
                }
            }
        } else {
            if (UnityEngine.Screen.height >= 768) {
                this.TextOffset = 45;
                this.Skin.button.fontSize = (int)minHeight768Font;
                this.Skin.horizontalScrollbar.fixedHeight = 12.5f;
                this.Skin.horizontalScrollbarThumb.fixedHeight = 12.5f;
                this.Skin.toggle.fixedHeight = 20;
                this.Skin.toggle.fixedWidth = 20;
                this.TitleSize.x = 416;
                this.TitleSize.y = 104;
                {
                    int i;
                    i = 0;
                    for (; i < texts.Length; ++i) {
                        ((UnityEngine.GUIText)texts[i]).fontSize = (int)minHeight768Font;
                    }
                }
            } else {
                if (UnityEngine.Screen.height >= 600) {
                    this.TextOffset = 35;
                    this.Skin.button.fontSize = 15;
                    this.Skin.horizontalScrollbar.fixedHeight = 10;
                    this.Skin.horizontalScrollbarThumb.fixedHeight = 10;
                    this.Skin.toggle.fixedHeight = 17.5f;
                    this.Skin.toggle.fixedWidth = 17.5f;
                    this.TitleSize.x = 320;
                    this.TitleSize.y = 80;
                    {
                        int i;
                        i = 0;
                        for (; i < texts.Length; ++i) {
                            ((UnityEngine.GUIText)texts[i]).fontSize = 15;
                        }
                    }
                } else {
                    if (UnityEngine.Screen.height >= 480) {
                        this.TextOffset = 25;
                        this.Skin.button.fontSize = 10;
                        this.Skin.horizontalScrollbar.fixedHeight = 7.5f;
                        this.Skin.horizontalScrollbarThumb.fixedHeight = 7.5f;
                        this.Skin.toggle.fixedHeight = 15;
                        this.Skin.toggle.fixedWidth = 15;
                        this.TitleSize.x = 224;
                        this.TitleSize.y = 56;
                        {
                            int i;
                            i = 0;
                            for (; i < texts.Length; ++i) {
                                ((UnityEngine.GUIText)texts[i]).fontSize = 10;
                            }
                        }
                    }
                }
            }
        }
        // Runs after any tier branch, including the no-match case under 480, so text colour is
        // always reapplied.
        int j;
        j = 0;
        for (; j < texts.Length; ++j) {
            ((UnityEngine.GUIText)texts[j]).material.color = this.TextColor;
        }
    }
    /// <summary>
    /// Copies Screen.resolutions into Res and counts its entries with a foreach into
    /// numOfResolutions. It then selects the last entry as the current one.
    /// </summary>
    public virtual void Reresolution()
    {
        UnityEngine.Resolution[] Resolutions;
        Resolutions = UnityEngine.Screen.resolutions;
        {
            foreach (UnityEngine.Resolution item in Resolutions) {
                ++this.numOfResolutions;
            }
        }
        this.Res = Resolutions;
        // An empty resolution list leaves this at -1, which the Video panel would then use as an
        // index into Res.
        this.currentResolution = (this.numOfResolutions - 1);
    }
    /// <summary>
    /// Unity calls OnGUI for several GUI events per frame, such as layout, repaint and input, so
    /// everything here, including the tag lookups and the PlayerPrefs reads, repeats on each of
    /// them.
    /// </summary>
    public virtual void OnGUI()
    {
        // Set on each pass so every GUI control below uses this skin and the sizes Resize wrote
        // into it.
        UnityEngine.GUI.skin = this.Skin;
        CameraFader Fader;
        // Worked at 1920 x 1080 with TextOffset 60: x = 1920/4 - 60 = 420 and y = 540 + 240 = 780,
        // giving a 512 x 128 inset. Screen.width / 4 is integer division, so 1366 gives 341.
        this.Title.guiTexture.pixelInset = new UnityEngine.Rect(UnityEngine.Screen.width / 4 - this.TextOffset, UnityEngine.Screen.height / 2 + this.TextOffset * 4, this.TitleSize.x, this.TitleSize.y);
        // GUIText pixel offsets count y upward from the bottom, while GUI rects count downward
        // from the top. A label at h/2 - 2*TextOffset therefore lines up with a GUI control at h/2
        // + 2*TextOffset, as the AA label and its toggle do.
        this.QuitText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2);
        this.VolumeText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2);
        this.MuteVolumeText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2);
        this.ResolutionText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2);
        this.BrightnessText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2);
        this.AAText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2);
        this.PPEffectText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 3);
        this.FullScreenText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 4);
        this.ControlsText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 3);
        this.TipsText.guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 3);
        // Looked up again on every GUI event. The tagged CameraFader and SavingManager objects
        // must exist, or the GetComponent calls fail.
        Fader = UnityEngine.GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>();
        this.savingManager = UnityEngine.GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>();
        // Starts another Resize on every pass. Each one reapplies the tier values 0.25 s later, so
        // changes to the screen height get picked up.
        this.StartCoroutine_Auto(this.Resize());
        // The panel blocks are tested one after another in the same pass. A click that sets Panel
        // makes any later block for that panel draw immediately, while an earlier block waits for
        // the next pass.
        if (this.Panel == "Main") {
            // Main buttons are stacked one TextOffset apart from h/2 - 2*TextOffset down to h/2 +
            // 4*TextOffset. At 1080 the first rect is (480, 420, 240, 60).
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2, this.TextOffset * 4f, this.TextOffset), "[Campaign]")) {
                this.Panel = "Campaign";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 4f, this.TextOffset), "[Survival]")) {
                this.Panel = "Survival";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 4f, this.TextOffset), "[Options]")) {
                this.Panel = "Options";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 5f, this.TextOffset), "[High Scores]")) {
                this.Panel = "Leaderboards";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2, this.TextOffset * 5f, this.TextOffset), "[Tips]")) {
                this.Panel = "Tips";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 3, this.TextOffset * 4f, this.TextOffset), "[Credits]")) {
                // The static flag is set before CallLoadLevel, and Panel becomes "Loading" so no
                // further menu buttons are drawn while the fade runs.
                CameraFader.loadNextLevel = true;
                Fader.CallLoadLevel("7. Credits");
                this.Panel = "Loading";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 4, this.TextOffset * 3f, this.TextOffset), "[Quit]")) {
                this.Panel = "Quit";
                this.PlayClickSound();
            }
        }
        if (this.Panel == "Campaign") {
            // Loads the stored level and skills into the SavingManager temp fields first, then
            // decides from the loaded tempLogNumber whether a campaign exists to continue.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2, this.TextOffset * 7f, this.TextOffset), "[Continue The Escape]")) {
                SavingManager.survivalMode = false;
                this.savingManager.LoadLevel();
                this.savingManager.LoadPlayerSkills();
                // A slot written after ResetSaveSlot has tempLogNumber 1, so it passes. A value of
                // 0 or less plays the lock sound and stays on this panel.
                if (SavingManager.tempLogNumber > 0) {
                    CameraFader.loadNextLevel = true;
                    Fader.CallLoadLevel("0. Cutscenes");
                    this.Panel = "Loading";
                    this.PlayClickSound();
                } else {
                    // PlayOneShot layers the lock sound over whatever the source is playing and
                    // leaves its clip unchanged, unlike PlayClickSound.
                    this.audio.PlayOneShot(this.LockSound);
                }
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 7f, this.TextOffset), "[Begin The Escape]")) {
                this.Panel = "NewGame";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        }
        if (this.Panel == "Options") {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2, this.TextOffset * 4f, this.TextOffset), "[Video]")) {
                this.Panel = "Video";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 4f, this.TextOffset), "[Audio]")) {
                this.Panel = "Audio";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 5f, this.TextOffset), "[Controls]")) {
                this.Panel = "Controls";
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        }
        // Shows up to ten high-score rows read from PlayerPrefs on every pass. Outside this panel,
        // all ten labels are disabled.
        if (this.Panel == "Leaderboards") {
            {
                int i;
                i = 0;
                for (; i < 10; ++i) {
                    this.LeaderboardsText[i].enabled = true;
                    int highestWave = 0;
                    string waveName = null;
                    string difficulty = null;
                    // int plus string concatenates, so the keys run "0HighestWave" to
                    // "9HighestWave", with matching "HighestWaveName" and "HighestWaveDifficulty"
                    // keys for each index.
                    if (UnityEngine.PlayerPrefs.HasKey((i + "HighestWave"))) {
                        highestWave = UnityEngine.PlayerPrefs.GetInt((i + "HighestWave"));
                        waveName = UnityEngine.PlayerPrefs.GetString((i + "HighestWaveName"));
                        difficulty = UnityEngine.PlayerPrefs.GetString((i + "HighestWaveDifficulty"));
                        // A row is rewritten only when the wave is non-zero and both strings are
                        // non-empty. Otherwise the label keeps whatever text it already had.
                        if (highestWave != 0 && !string.IsNullOrEmpty(waveName) && !string.IsNullOrEmpty(difficulty)) {
                            // Rank is index + 1. For example, index 0 with wave 12, a stored name
                            // N and difficulty "Hard" reads "1.  Wave 12 - N[Hard]".
                            this.LeaderboardsText[i].text = (System.Convert.ToString(i + 1) + ".  Wave " + System.Convert.ToString(highestWave) + " - " + waveName + "[" + difficulty + "]");
                        }
                    }
                }
            }
            // Rows step down by 0.75 * TextOffset from +3 to -3.75 in the upward GUIText y. At
            // TextOffset 45 that is 33.75 pixels per row.
            this.LeaderboardsText[0].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 3);
            this.LeaderboardsText[1].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) + (this.TextOffset * 2.25f));
            this.LeaderboardsText[2].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) + (this.TextOffset * 1.5f));
            this.LeaderboardsText[3].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) + (this.TextOffset * 0.75f));
            this.LeaderboardsText[4].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2);
            this.LeaderboardsText[5].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) - (this.TextOffset * 0.75f));
            this.LeaderboardsText[6].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) - (this.TextOffset * 1.5f));
            this.LeaderboardsText[7].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) - (this.TextOffset * 2.25f));
            this.LeaderboardsText[8].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 3);
            this.LeaderboardsText[9].guiText.pixelOffset = new UnityEngine.Vector2(UnityEngine.Screen.width / 4, (UnityEngine.Screen.height / 2) - (this.TextOffset * 3.75f));
            // Sits 4.5 TextOffset below the centre in GUI coordinates, so it clears the lowest row
            // at 3.75 TextOffset below.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 4.5f, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        } else {
            {
                int i;
                i = 0;
                for (; i < 10; ++i) {
                    // Disabling rather than clearing keeps each row's last text for the next visit
                    // to the panel.
                    this.LeaderboardsText[i].enabled = false;
                }
            }
        }
        if (this.Panel == "Quit") {
            // The prompt sits 2 TextOffset above the centre, above the confirm and cancel buttons.
            this.QuitText.text = "Are you sure you want to quit?";
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 2f, this.TextOffset), "[ + ]")) {
                // The click sound is requested after Quit. Application.Quit has no effect in the
                // editor, so the sound only plays there.
                UnityEngine.Application.Quit();
                this.PlayClickSound();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 2f, this.TextOffset), "[ - ]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        } else {
            // This clear must come before the NewGame and SurvivalDifficulty blocks, which write
            // QuitText later in the same pass; otherwise their prompts would be wiped.
            this.QuitText.text = string.Empty;
        }
        if (this.Panel == "NewGame") {
            this.QuitText.text = "You wish to start a new game, please choose a difficulty [Difficulty can be changed in game]";
            // GUI.Button is evaluated first, so the button still draws while a load is pending.
            // The loadNextLevel check then stops a second click from starting a second load.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 6f, this.TextOffset), "[Easy]") && !CameraFader.loadNextLevel) {
                SavingManager.survivalMode = false;
                // Campaign difficulty is stored as 1, 2 or 3 for Easy, Normal and Hard.
                SavingManager.tempDifficulty = 1;
                CameraFader.loadNextLevel = true;
                Fader.CallLoadLevel("0. Cutscenes");
                this.Panel = "Loading";
                // Runs before the three saves below, so they execute after the temp fields hold
                // the fresh-slot values.
                this.ResetSaveSlot();
                this.PlayClickSound();
                // Matches the 1000 Synthetics that ResetSaveSlot puts in the save slot.
                HUD.Synthetics = 1000;
                this.savingManager.SaveLevel();
                this.savingManager.SavePlayerSkills();
                this.savingManager.SaveOptions();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 6f, this.TextOffset), "[Normal]") && !CameraFader.loadNextLevel) {
                SavingManager.survivalMode = false;
                SavingManager.tempDifficulty = 2;
                CameraFader.loadNextLevel = true;
                Fader.CallLoadLevel("0. Cutscenes");
                this.Panel = "Loading";
                this.ResetSaveSlot();
                this.PlayClickSound();
                HUD.Synthetics = 1000;
                this.savingManager.SaveLevel();
                this.savingManager.SavePlayerSkills();
                this.savingManager.SaveOptions();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 6f, this.TextOffset), "[Hard]") && !CameraFader.loadNextLevel) {
                SavingManager.survivalMode = false;
                SavingManager.tempDifficulty = 3;
                CameraFader.loadNextLevel = true;
                Fader.CallLoadLevel("0. Cutscenes");
                this.Panel = "Loading";
                this.ResetSaveSlot();
                this.PlayClickSound();
                HUD.Synthetics = 1000;
                this.savingManager.SaveLevel();
                this.savingManager.SavePlayerSkills();
                this.savingManager.SaveOptions();
            }
            // Uses the same loadNextLevel guard, so leaving the panel is blocked once a load has
            // started.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2, this.TextOffset * 2f, this.TextOffset), "[<]") && !CameraFader.loadNextLevel) {
                this.Panel = "Campaign";
                this.PlayClickSound();
            }
        }
        if (this.Panel == "Survival") {
            // Reloads the stored level data on every pass while this panel shows, so the unlock
            // flags below reflect the saved state.
            this.savingManager.LoadLevel();
            if (SavingManager.tempVTC_SurvivalUnlocked) {
                // Each level has an unlocked button that moves on to difficulty selection and a
                // LOCKED button in the same rect that only plays the lock sound.
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2, this.TextOffset * 10f, this.TextOffset), "[VT Cells]")) {
                    this.Panel = "SurvivalDifficulty";
                    this.survivalLevel = "VTC";
                    this.PlayClickSound();
                }
            } else {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset * 2, this.TextOffset * 10f, this.TextOffset), "[VT Cells - LOCKED]")) {
                    this.audio.PlayOneShot(this.LockSound);
                }
            }
            if (SavingManager.tempVTL_SurvivalUnlocked) {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 10f, this.TextOffset), "[VT Labs]")) {
                    this.Panel = "SurvivalDifficulty";
                    this.survivalLevel = "VTL";
                    this.PlayClickSound();
                }
            } else {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 10f, this.TextOffset), "[VT Labs - LOCKED]")) {
                    this.audio.PlayOneShot(this.LockSound);
                }
            }
            if (SavingManager.tempVTCS_SurvivalUnlocked) {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 10f, this.TextOffset), "[VT Central Servers]")) {
                    this.Panel = "SurvivalDifficulty";
                    this.survivalLevel = "VTCS";
                    this.PlayClickSound();
                }
            } else {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 10f, this.TextOffset), "[VT Central Servers - LOCKED]")) {
                    this.audio.PlayOneShot(this.LockSound);
                }
            }
            if (SavingManager.tempVTR_SurvivalUnlocked) {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 10f, this.TextOffset), "[VT Rooftops]")) {
                    this.Panel = "SurvivalDifficulty";
                    this.survivalLevel = "VTR";
                    this.PlayClickSound();
                }
            } else {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 10f, this.TextOffset), "[VT Rooftops - LOCKED]")) {
                    this.audio.PlayOneShot(this.LockSound);
                }
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        }
        if (this.Panel == "SurvivalDifficulty") {
            this.QuitText.text = "Select a difficulty [this may not be changed in game]:";
            // The three buttons differ only in the difficulty string. Each sets loadNextLevel,
            // loads the scene for survivalLevel, then flags survival mode.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 5f, this.TextOffset), "[Easy]")) {
                CameraFader.loadNextLevel = true;
                // survivalLevel reaches this panel only through the Survival buttons, which set
                // one of these four codes, so one branch matches.
                if (this.survivalLevel == "VTC") {
                    Fader.CallLoadLevel("2. VT_Cells_A_Survival");
                } else {
                    if (this.survivalLevel == "VTL") {
                        Fader.CallLoadLevel("3. VT_Labs_A_Survival");
                    } else {
                        if (this.survivalLevel == "VTCS") {
                            Fader.CallLoadLevel("4. VT_CentralServers_A_Survival");
                        } else {
                            if (this.survivalLevel == "VTR") {
                                Fader.CallLoadLevel("5. VT_Rooftops_Survival");
                            }
                        }
                    }
                }
                // Survival starts do not touch the save slot and save nothing. They start with
                // 3000 Synthetics and cleared StoreManager skills instead.
                SavingManager.survivalMode = true;
                SavingManager.survivalDifficulty = "Easy";
                this.Panel = "Loading";
                this.PlayClickSound();
                HUD.Synthetics = 3000;
                this.ResetSkills();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 5f, this.TextOffset), "[Normal]")) {
                CameraFader.loadNextLevel = true;
                if (this.survivalLevel == "VTC") {
                    Fader.CallLoadLevel("2. VT_Cells_A_Survival");
                } else {
                    if (this.survivalLevel == "VTL") {
                        Fader.CallLoadLevel("3. VT_Labs_A_Survival");
                    } else {
                        if (this.survivalLevel == "VTCS") {
                            Fader.CallLoadLevel("4. VT_CentralServers_A_Survival");
                        } else {
                            if (this.survivalLevel == "VTR") {
                                Fader.CallLoadLevel("5. VT_Rooftops_Survival");
                            }
                        }
                    }
                }
                SavingManager.survivalMode = true;
                SavingManager.survivalDifficulty = "Normal";
                this.Panel = "Loading";
                this.PlayClickSound();
                HUD.Synthetics = 3000;
                this.ResetSkills();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 4f, this.TextOffset), "[Hard]")) {
                CameraFader.loadNextLevel = true;
                if (this.survivalLevel == "VTC") {
                    Fader.CallLoadLevel("2. VT_Cells_A_Survival");
                } else {
                    if (this.survivalLevel == "VTL") {
                        Fader.CallLoadLevel("3. VT_Labs_A_Survival");
                    } else {
                        if (this.survivalLevel == "VTCS") {
                            Fader.CallLoadLevel("4. VT_CentralServers_A_Survival");
                        } else {
                            if (this.survivalLevel == "VTR") {
                                Fader.CallLoadLevel("5. VT_Rooftops_Survival");
                            }
                        }
                    }
                }
                SavingManager.survivalMode = true;
                SavingManager.survivalDifficulty = "Hard";
                this.Panel = "Loading";
                this.PlayClickSound();
                HUD.Synthetics = 3000;
                this.ResetSkills();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 2, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Survival";
                this.PlayClickSound();
            }
        }
        if (this.Panel == "Video") {
            // Reads Res at currentResolution every pass. The scrollbar below keeps that index
            // between 0 and numOfResolutions - 1.
            this.ResolutionText.text = ("[Resolution] : " + this.Res[this.currentResolution].width.ToString("f0") + " x " + this.Res[this.currentResolution].height.ToString("f0"));
            this.BrightnessText.text = ("[Screen Brightness] : " + SavingManager.tempBrightness.ToString("f2"));
            if (SavingManager.tempAA) {
                this.AAText.text = "[Anti Aliasing] : On";
            } else {
                this.AAText.text = "[Anti Aliasing] : Off";
            }
            if (SavingManager.tempPPEffect) {
                this.PPEffectText.text = "[Post Processing] : On";
            } else {
                this.PPEffectText.text = "[Post Processing] : Off";
            }
            if (SavingManager.tempFullScreen) {
                this.FullScreenText.text = "[Full Screen] : On";
            } else {
                this.FullScreenText.text = "[Full Screen] : Off";
            }
            // With a thumb size of 1.5 and a right edge of numOfResolutions - 1 + 1.5, the value
            // runs from 0 to numOfResolutions - 1, and the int cast truncates it. With 10
            // resolutions, a thumb at 8.7 selects index 8.
            this.currentResolution = (int)UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 8f, this.Skin.horizontalScrollbar.fixedHeight), this.currentResolution, 1.5f, 0, this.numOfResolutions - 1 + 1.5f);
            // A thumb of 0.05 on 0.75 to 1.3 limits brightness to 0.75 to 1.25, shown with two
            // decimals in the label.
            SavingManager.tempBrightness = UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset, this.TextOffset * 8f, this.Skin.horizontalScrollbar.fixedHeight), SavingManager.tempBrightness, 0.05f, 0.75f, 1.3f);
            // The three toggles sit at half the screen width on the rows of their labels, 2, 3 and
            // 4 TextOffset below the centre in GUI coordinates.
            SavingManager.tempAA = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2 + this.TextOffset * 2, 25, 25), SavingManager.tempAA, string.Empty);
            SavingManager.tempPPEffect = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2 + this.TextOffset * 3, 25, 25), SavingManager.tempPPEffect, string.Empty);
            SavingManager.tempFullScreen = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2 + this.TextOffset * 4, 25, 25), SavingManager.tempFullScreen, string.Empty);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 5, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Options";
                // The resolution is applied only when leaving the Video panel, full screen as the
                // tempFullScreen toggle shows, and saved with the options below.
                SavingManager.tempCurrentResolution = this.currentResolution;
                UnityEngine.Screen.SetResolution(this.Res[this.currentResolution].width, this.Res[this.currentResolution].height, SavingManager.tempFullScreen);
                this.PlayClickSound();
                // Saved only on leaving the panel, so changes made here are written only when the
                // back button is used.
                this.savingManager.SaveOptions();
            }
        } else {
            // Clears the Video labels whenever another panel is showing, so none of them stay on
            // screen.
            this.ResolutionText.text = string.Empty;
            this.BrightnessText.text = string.Empty;
            this.AAText.text = string.Empty;
            this.PPEffectText.text = string.Empty;
            this.FullScreenText.text = string.Empty;
        }
        if (this.Panel == "Audio") {
            // Truncates the stored volume to a whole percent, so 0.456 shows as 45%.
            SavingManager.tempVolumePercent = (int)(SavingManager.tempVolume * 100);
            this.VolumeText.text = ("[Background Volume] : " + SavingManager.tempVolumePercent.ToString("f0") + "%");
            // A thumb of 0.1 on 0 to 1.1 limits volume to 0 to 1.0.
            SavingManager.tempVolume = UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - this.TextOffset, this.TextOffset * 8f, this.Skin.horizontalScrollbar.fixedHeight), SavingManager.tempVolume, 0.1f, 0, 1.1f);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Options";
                this.PlayClickSound();
                // Audio settings are saved only when the back button is used, as on the Video
                // panel.
                this.savingManager.SaveOptions();
            }
        } else {
            this.VolumeText.text = string.Empty;
            this.MuteVolumeText.text = string.Empty;
        }
        if (this.Panel == "Controls") {
            this.ControlsText.text = "[The following are default controls, they are changable in the Configuration Input]: \n\n[WASD] - Move\n\n[Left Mouse Button] - Cast Element\n\n[Right + Left Mouse Button] -  Aim & Shoot\n\n[Shift] - Dash\n\n[Spacebar] - Skill Swapper\n\n[Q] - Skill Switcher\n\n[E] - Hack/Use\n\n[1] - Health Stim Pack\n\n[2] - Catalyst Stim Pack\n\n[3] - Battery Stim Pack";
            // The back button sits 7 TextOffset below the centre to clear the multi-line controls
            // text.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 7, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Options";
                this.PlayClickSound();
            }
        } else {
            this.ControlsText.text = string.Empty;
        }
        if (this.Panel == "Tips") {
            this.TipsText.text = "[The following is a compilation of data to assist the User]: \n\n\n1. Always keep moving; a stationary Subject, is a dead Subject.\n\n2. Be Efficient as possible; head shots call for much more damage.\n\n3. Fall back when ones on low resources; don't be a hero.\n\n4. Always look at your point of interest; and always your Heads up Display.\n\n5. Barrels cause massive Area of Effect damage; utilize Gravity Pull with them.\n\n6. Don't think too little of Stim Packs; they will save your life. \n\n7. Hack early; before its too late to. \n\n8. Use the right element for the right job.  ";
            // Placed 6 TextOffset below the centre, below the block of tips text.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 + this.TextOffset * 6, this.TextOffset * 2f, this.TextOffset), "[<]")) {
                this.Panel = "Main";
                this.PlayClickSound();
            }
        } else {
            this.TipsText.text = string.Empty;
        }
        if (this.Panel == "Loading") {
            // Hides the title while a scene loads. No panel block matches "Loading", so only the
            // labels remain.
            this.Title.enabled = false;
        } else {
            this.Title.enabled = true;
        }
    }
    public virtual void PlayClickSound()
    {
        // Random.Range with int arguments excludes the maximum, so every clip index from 0 to
        // Length - 1 can be picked.
        this.audio.clip = this.ClickingSounds[UnityEngine.Random.Range(0, this.ClickingSounds.Length)];
        // Play restarts the source with the new clip, cutting off any click still playing.
        this.audio.Play();
    }
    public virtual void ResetSaveSlot()
    {
        // Sets up a fresh campaign slot: level 1, log 1, 1000 Synthetics, wave 0, and every skill,
        // upgrade level and stim pack off or zero.
        SavingManager.tempCurrentLevel = 1;
        SavingManager.tempLogNumber = 1;
        SavingManager.tempSynthetics = 1000;
        SavingManager.tempWaveNumber = 0;
        SavingManager.tempDualShot = false;
        SavingManager.tempTriShot = false;
        SavingManager.tempRapidShot = 0;
        SavingManager.tempTritaniumShot = false;
        SavingManager.tempIgnitedShot = false;
        SavingManager.tempExplosiveShot = false;
        SavingManager.tempChargedCore = 0;
        SavingManager.tempLandmineShot = false;
        SavingManager.tempSmokeShot = false;
        SavingManager.tempThermogenesis = false;
        SavingManager.tempReaction = false;
        SavingManager.tempInfernoPit = false;
        SavingManager.tempElectrolysis = false;
        SavingManager.tempAftershock = false;
        SavingManager.tempImperialCry = false;
        SavingManager.tempGlaciate = false;
        SavingManager.tempSiphon = false;
        SavingManager.tempFocus = 0;
        SavingManager.tempConstitution = 0;
        SavingManager.tempUnstoppable = 0;
        SavingManager.tempRejuvenation = 0;
        SavingManager.tempReinforcement = 0;
        SavingManager.tempShielding = 0;
        SavingManager.tempCatalyster = 0;
        SavingManager.tempGravitySpeeder = 0;
        SavingManager.tempHealthStimPacks = 0;
        SavingManager.tempCatalystStimPacks = 0;
        SavingManager.tempBatteryStimPacks = 0;
    }
    /// <summary>
    /// Clears the live StoreManager skill and stim-pack values for a survival run.
    /// </summary>
    public virtual void ResetSkills()
    {
        // Only the StoreManager statics change here. The SavingManager save-slot fields keep their
        // values, so a survival start leaves the campaign slot alone.
        StoreManager.DualShot = false;
        StoreManager.TriShot = false;
        StoreManager.RapidShot = 0;
        StoreManager.TritaniumShot = false;
        StoreManager.IgnitedShot = false;
        StoreManager.ExplosiveShot = false;
        StoreManager.ChargedCore = 0;
        StoreManager.LandmineShot = false;
        StoreManager.SmokeShot = false;
        StoreManager.Thermogenesis = false;
        StoreManager.Reaction = false;
        StoreManager.InfernoPit = false;
        StoreManager.Electrolysis = false;
        StoreManager.Aftershock = false;
        StoreManager.ImperialCry = false;
        StoreManager.Glaciate = false;
        StoreManager.Siphon = false;
        StoreManager.Focus = 0;
        StoreManager.Constitution = 0;
        StoreManager.Unstoppable = 0;
        StoreManager.Rejuvenation = 0;
        StoreManager.Reinforcement = 0;
        StoreManager.Shielding = 0;
        StoreManager.Catalyster = 0;
        StoreManager.GravitySpeeder = 0;
        StoreManager.HealthStimPacks = 0;
        StoreManager.CatalystStimPacks = 0;
        StoreManager.BatteryStimPacks = 0;
    }
}
