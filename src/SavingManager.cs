/*
 * Keeps options, level progress and skill purchases in static fields that outlive any one instance
 * or scene, and moves them between those fields, PlayerPrefs and the engine. Each Load method
 * fills the statics from PlayerPrefs only when its marker key exists. Each Save method writes them
 * back under the same keys, so a key renamed in one must be renamed in its partner. ApplyOptions
 * pushes the option values into audio, quality, screen, lighting and camera. On Start an instance
 * finds the main camera, applies the options and, outside survival, copies every skill value into
 * StoreManager and refills the player's health.
 */
using UnityEngine;

public class SavingManager : MonoBehaviour {
    public bool dontAffectCamera;
    
    /// <summary>
    /// When true, Start leaves StoreManager untouched, and SaveOptions and LoadOptions skip the
    /// Difficulty key.
    /// </summary>
    public bool Survival;
    /// <summary>
    /// Set in Start from the object tagged MainCamera. ApplyOptions reads it whenever
    /// dontAffectCamera is false, so it must not run on this instance before Start.
    /// </summary>
    Transform Cam;

    public static bool survivalMode;

    /// <summary>
    /// These temp values are shared by every instance. Their initializers hold until a Load method
    /// finds saved keys.
    /// </summary>
    public static float tempVolume = 1f;
    /// <summary>
    /// Stored with SetFloat and read back through GetFloat cast to int, so 75 is saved as 75.0 and
    /// returns as 75.
    /// </summary>
    public static int tempVolumePercent = 100;
    public static bool tempMuteVolume;
    public static float tempBrightness = 1f;
    public static bool tempAA = true;
    public static bool tempPPEffect = true;
    public static bool tempFullScreen = true;
    /// <summary>
    /// An index into Screen.resolutions, not a size. The default 8 only has an effect on screens
    /// that list at least nine resolutions, because of the guard in ApplyOptions.
    /// </summary>
    public static int tempCurrentResolution = 8;
    public static int tempCurrentLevel = 1;
    /// <summary>
    /// Saved and loaded with the level progress. The VTC key also serves as LoadLevel's marker.
    /// </summary>
    public static bool tempVTC_SurvivalUnlocked;
    public static bool tempVTL_SurvivalUnlocked;
    public static bool tempVTCS_SurvivalUnlocked;
    public static bool tempVTR_SurvivalUnlocked;
    public static int tempLogNumber;
    public static int tempWaveNumber;

    //Skills
    public static int tempSynthetics = 1500;

    /// <summary>
    /// Bool skills go through PlayerPrefsX.SetBool/GetBool and int levels through
    /// PlayerPrefs.SetInt/GetInt, each under a key equal to its name without "temp". Start copies
    /// them one-to-one into StoreManager.
    /// </summary>
    public static bool tempDualShot;
    public static bool tempTriShot;
    public static int tempRapidShot;

    public static bool tempTritaniumShot;
    public static bool tempIgnitedShot;
    public static bool tempExplosiveShot;
    public static int tempChargedCore;

    public static bool tempLandmineShot;
    public static bool tempSmokeShot;
    public static bool tempThermogenesis;
    public static bool tempReaction;
    public static bool tempInfernoPit;
    public static bool tempElectrolysis;
    public static bool tempAftershock;
    public static bool tempImperialCry;
    public static bool tempGlaciate;
    public static bool tempSiphon;

    public static int tempFocus;
    public static int tempConstitution;
    public static int tempUnstoppable;
    public static int tempRejuvenation;
    public static int tempReinforcement;
    public static int tempShielding;
    public static int tempCatalyster;
    public static int tempGravitySpeeder;

    /// <summary>
    /// Stim pack counts, persisted and copied like the skills.
    /// </summary>
    public static int tempHealthStimPacks;
    public static int tempCatalystStimPacks;
    public static int tempBatteryStimPacks;

    //Player Preferences
    public static int tempDifficulty = 2;
    public static string survivalDifficulty = "Easy";

    /// <summary>
    /// Runs before any Start, so the speaker mode is set before ApplyOptions changes volume.
    /// </summary>
    void Awake () {
        //Sounds
        AudioSettings.speakerMode = AudioSettings.driverCaps;
    }

	// Use this for initialization
	void Start () {
        // The scene needs an object tagged MainCamera, or this lookup has nothing to take a
        // transform from.
        Cam = GameObject.FindWithTag("MainCamera").transform;

        // Comes after Cam is assigned because ApplyOptions may write to that camera.
        ApplyOptions();

        // StoreManager's statics are overwritten from the temp fields here, so any StoreManager
        // value not copied back into them beforehand is replaced.
        if (!Survival)
        {
            StoreManager.DualShot = tempDualShot;
            StoreManager.TriShot = tempTriShot;
            StoreManager.RapidShot = tempRapidShot;

            StoreManager.TritaniumShot = tempTritaniumShot;
            StoreManager.IgnitedShot = tempIgnitedShot;
            StoreManager.ExplosiveShot = tempExplosiveShot;
            StoreManager.ChargedCore = tempChargedCore;

            StoreManager.LandmineShot = tempLandmineShot;
            StoreManager.SmokeShot = tempSmokeShot;
            StoreManager.Thermogenesis = tempThermogenesis;
            StoreManager.Reaction = tempReaction;
            StoreManager.InfernoPit = tempInfernoPit;
            StoreManager.Electrolysis = tempElectrolysis;
            StoreManager.Aftershock = tempAftershock;
            StoreManager.ImperialCry = tempImperialCry;
            StoreManager.Glaciate = tempGlaciate;
            StoreManager.Siphon = tempSiphon;

            StoreManager.Focus = tempFocus;
            StoreManager.Constitution = tempConstitution;
            // Constitution is assigned before ApplyConstitution runs, and current health is set
            // afterwards, so the player starts at whatever totalHealth that call leaves.
            PlayerHealth.ApplyConstitution();
            PlayerHealth.currentHealth = PlayerHealth.totalHealth;
            StoreManager.Unstoppable = tempUnstoppable;
            StoreManager.Rejuvenation = tempRejuvenation;
            StoreManager.Reinforcement = tempReinforcement;
            StoreManager.Shielding = tempShielding;
            StoreManager.Catalyster = tempCatalyster;
            StoreManager.GravitySpeeder = tempGravitySpeeder;

            StoreManager.HealthStimPacks = tempHealthStimPacks;
            StoreManager.CatalystStimPacks = tempCatalystStimPacks;
            StoreManager.BatteryStimPacks = tempBatteryStimPacks;
        }
    }

    /// <summary>
    /// Writes the option statics, then applies them at once, so saved and active settings match
    /// after the call.
    /// </summary>
    public void SaveOptions()
    {
        //Sound
        PlayerPrefs.SetFloat("Volume", tempVolume);
        PlayerPrefs.SetFloat("VolumePercent", tempVolumePercent);
        PlayerPrefsX.SetBool("MuteVolume", tempMuteVolume);
        PlayerPrefs.SetFloat("Brightness", tempBrightness);
        PlayerPrefsX.SetBool("AA", tempAA);
        PlayerPrefsX.SetBool("PPEffect", tempPPEffect);
        PlayerPrefsX.SetBool("FullScreen", tempFullScreen);

        PlayerPrefs.SetInt("CurrentResolution", tempCurrentResolution);

        // Without braces this if guards only the Difficulty write; ApplyOptions runs in both
        // modes.
        if (!Survival)
        PlayerPrefs.SetInt("Difficulty", tempDifficulty);
        ApplyOptions();
    }

    /// <summary>
    /// Hands the options to the engine: volume (none when muted), antialiasing, the resolution and
    /// full screen, and, unless dontAffectCamera, brightness as the scene's ambient light and
    /// post-processing as the main camera's HDR.
    /// </summary>
    public void ApplyOptions()
    {
        // Muting sends 0 but leaves tempVolume alone, so unmuting restores the earlier level, e.g.
        // 0.6.
        AudioListener.volume = tempMuteVolume ? 0 : tempVolume;
        // The bool maps to 4 multisample samples when on and none when off.
        QualitySettings.antiAliasing = tempAA ? 4 : 0;
        Resolution[] resolutions = Screen.resolutions;
        // The saved index means nothing on a screen with fewer resolutions.
        if (tempCurrentResolution < resolutions.Length)
            Screen.SetResolution(resolutions[tempCurrentResolution].width, resolutions[tempCurrentResolution].height, tempFullScreen);
        if (!dontAffectCamera)
        {
            // Brightness becomes an equal grey, e.g. 0.5 gives ambient (0.5, 0.5, 0.5, 1); values
            // above 1 brighten further.
            RenderSettings.ambientLight = new Color(tempBrightness, tempBrightness, tempBrightness, 1);
            Cam.camera.hdr = tempPPEffect;
        }
    }

    /// <summary>
    /// Volume acts as the marker. Before the first SaveOptions nothing is read, and the statics
    /// keep their current values. If the marker exists but another key is missing, PlayerPrefs
    /// returns 0 or the getter's default for it.
    /// </summary>
    public void LoadOptions()
    {
        if (PlayerPrefs.HasKey("Volume"))
        {
            //Sound
            tempVolume = PlayerPrefs.GetFloat("Volume");
            // The cast truncates, so a stored 74.9 would load as 74.
            tempVolumePercent = (int)PlayerPrefs.GetFloat("VolumePercent");
            tempMuteVolume = PlayerPrefsX.GetBool("MuteVolume");
            tempBrightness = PlayerPrefs.GetFloat("Brightness");
            tempAA = PlayerPrefsX.GetBool("AA");
            tempPPEffect = PlayerPrefsX.GetBool("PPEffect");
            tempFullScreen = PlayerPrefsX.GetBool("FullScreen");

            tempCurrentResolution = PlayerPrefs.GetInt("CurrentResolution");

            // Again only the Difficulty read is guarded; in survival the current tempDifficulty
            // stays.
            if (!Survival)
            tempDifficulty = PlayerPrefs.GetInt("Difficulty");
        }
    }

    /// <summary>
    /// Persists campaign progress: current level, the four survival unlock flags, log and wave
    /// numbers and the Synthetics balance.
    /// </summary>
    public void SaveLevel()
    {
        PlayerPrefs.SetInt("CurrentLevel", tempCurrentLevel);
        PlayerPrefsX.SetBool("VTC_SurvivalUnlocked", tempVTC_SurvivalUnlocked);
        PlayerPrefsX.SetBool("VTL_SurvivalUnlocked", tempVTL_SurvivalUnlocked);
        PlayerPrefsX.SetBool("VTCS_SurvivalUnlocked", tempVTCS_SurvivalUnlocked);
        PlayerPrefsX.SetBool("VTR_SurvivalUnlocked", tempVTR_SurvivalUnlocked);
        PlayerPrefs.SetInt("LogNumber", tempLogNumber);
        PlayerPrefs.SetInt("WaveNumber", tempWaveNumber);
        PlayerPrefs.SetInt("Synthetics", tempSynthetics);
    }

    public void LoadLevel()
    {
        // All eight values load only when the VTC unlock key exists, since SaveLevel always writes
        // it alongside the others.
        if (PlayerPrefs.HasKey("VTC_SurvivalUnlocked"))
        {
            tempCurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
            tempVTC_SurvivalUnlocked = PlayerPrefsX.GetBool("VTC_SurvivalUnlocked");
            tempVTL_SurvivalUnlocked = PlayerPrefsX.GetBool("VTL_SurvivalUnlocked");
            tempVTCS_SurvivalUnlocked = PlayerPrefsX.GetBool("VTCS_SurvivalUnlocked");
            tempVTR_SurvivalUnlocked = PlayerPrefsX.GetBool("VTR_SurvivalUnlocked");
            tempLogNumber = PlayerPrefs.GetInt("LogNumber");
            tempWaveNumber = PlayerPrefs.GetInt("WaveNumber");
            tempSynthetics = PlayerPrefs.GetInt("Synthetics");
        }
    }

    /// <summary>
    /// Mirrors LoadPlayerSkills key for key; a skill added here needs a matching read there and a
    /// copy in Start.
    /// </summary>
    public void SavePlayerSkills()
    {
        PlayerPrefsX.SetBool("DualShot", tempDualShot);
        PlayerPrefsX.SetBool("TriShot", tempTriShot);
        PlayerPrefs.SetInt("RapidShot", tempRapidShot);

        PlayerPrefsX.SetBool("TritaniumShot", tempTritaniumShot);
        PlayerPrefsX.SetBool("IgnitedShot", tempIgnitedShot);
        PlayerPrefsX.SetBool("ExplosiveShot", tempExplosiveShot);
        PlayerPrefs.SetInt("ChargedCore", tempChargedCore);

        PlayerPrefsX.SetBool("LandmineShot", tempLandmineShot);
        PlayerPrefsX.SetBool("SmokeShot", tempSmokeShot);
        PlayerPrefsX.SetBool("Thermogenesis", tempThermogenesis);
        PlayerPrefsX.SetBool("Reaction", tempReaction);
        PlayerPrefsX.SetBool("InfernoPit", tempInfernoPit);
        PlayerPrefsX.SetBool("Electrolysis", tempElectrolysis);
        PlayerPrefsX.SetBool("Aftershock", tempAftershock);
        PlayerPrefsX.SetBool("ImperialCry", tempImperialCry);
        PlayerPrefsX.SetBool("Glaciate", tempGlaciate);
        PlayerPrefsX.SetBool("Siphon", tempSiphon);

        PlayerPrefs.SetInt("Focus", tempFocus);
        PlayerPrefs.SetInt("Constitution", tempConstitution);
        PlayerPrefs.SetInt("Unstoppable", tempUnstoppable);
        PlayerPrefs.SetInt("Rejuvenation", tempRejuvenation);
        PlayerPrefs.SetInt("Reinforcement", tempReinforcement);
        PlayerPrefs.SetInt("Shielding", tempShielding);
        PlayerPrefs.SetInt("Catalyster", tempCatalyster);
        PlayerPrefs.SetInt("GravitySpeeder", tempGravitySpeeder);

        PlayerPrefs.SetInt("HealthStimPacks", tempHealthStimPacks);
        PlayerPrefs.SetInt("CatalystStimPacks", tempCatalystStimPacks);
        PlayerPrefs.SetInt("BatteryStimPacks", tempBatteryStimPacks);
    }

    public void LoadPlayerSkills()
    {
        // DualShot is the marker, so a save without it leaves every skill at its current static
        // value.
        if (PlayerPrefs.HasKey("DualShot"))
        {
            tempDualShot = PlayerPrefsX.GetBool("DualShot");
            tempTriShot = PlayerPrefsX.GetBool("TriShot");
            tempRapidShot = PlayerPrefs.GetInt("RapidShot");

            tempTritaniumShot = PlayerPrefsX.GetBool("TritaniumShot");
            tempIgnitedShot = PlayerPrefsX.GetBool("IgnitedShot");
            tempExplosiveShot = PlayerPrefsX.GetBool("ExplosiveShot");
            tempChargedCore = PlayerPrefs.GetInt("ChargedCore");

            tempLandmineShot = PlayerPrefsX.GetBool("LandmineShot");
            tempSmokeShot = PlayerPrefsX.GetBool("SmokeShot");
            tempThermogenesis = PlayerPrefsX.GetBool("Thermogenesis");
            tempReaction = PlayerPrefsX.GetBool("Reaction");
            tempInfernoPit = PlayerPrefsX.GetBool("InfernoPit");
            tempElectrolysis = PlayerPrefsX.GetBool("Electrolysis");
            tempAftershock = PlayerPrefsX.GetBool("Aftershock");
            tempImperialCry = PlayerPrefsX.GetBool("ImperialCry");
            tempGlaciate = PlayerPrefsX.GetBool("Glaciate");
            tempSiphon = PlayerPrefsX.GetBool("Siphon");

            tempFocus = PlayerPrefs.GetInt("Focus");
            tempConstitution = PlayerPrefs.GetInt("Constitution");
            tempUnstoppable = PlayerPrefs.GetInt("Unstoppable");
            tempRejuvenation = PlayerPrefs.GetInt("Rejuvenation");
            tempReinforcement = PlayerPrefs.GetInt("Reinforcement");
            tempShielding = PlayerPrefs.GetInt("Shielding");
            tempCatalyster = PlayerPrefs.GetInt("Catalyster");
            tempGravitySpeeder = PlayerPrefs.GetInt("GravitySpeeder");

            tempHealthStimPacks = PlayerPrefs.GetInt("HealthStimPacks");
            tempCatalystStimPacks = PlayerPrefs.GetInt("CatalystStimPacks");
            tempBatteryStimPacks = PlayerPrefs.GetInt("BatteryStimPacks");
        }
    }
}
