/*
 * Tracks survival-run statistics in static fields and, on the end screen, shows them, records the
 * wave reached in a ten-entry high-score table and handles Replay or Quit clicks. The counters are
 * public statics, so they outlive scene loads and are open to other code; with gatherStats on,
 * this component also runs the play clock. The map flags are tested in a fixed order (Cells, Labs,
 * Central Servers, Rooftops), and the first true one names both the score entry and the scene to
 * reload. Both exit clicks clear the statics through ResetStats, but only Replay also clears store
 * upgrades and sets Synthetics to 3000.
 */
using UnityEngine;

[System.Serializable]
public class SurvivalStats : MonoBehaviour
{
    /// <summary>
    /// Turns on the hours, minutes and seconds clock in Update; it runs whether or not stats are
    /// shown.
    /// </summary>
    public bool gatherStats;

    /// <summary>
    /// Marks the end-of-run screen: Start saves a score, and Update redraws the text and handles
    /// clicks.
    /// </summary>
    public bool showStats;

    /// <summary>
    /// Only the first true map flag, in declaration order, is used; with none set, no score is
    /// saved and Replay broadcasts no scene name.
    /// </summary>
    public bool VTCells;

    public bool VTLabs;

    public bool VTCentralServers;

    public bool VTRooftops;

    public GameObject Stats;

    /// <summary>
    /// Each TextMesh shows one statistic, and Update rewrites all of them every frame while
    /// showStats is set.
    /// </summary>
    public TextMesh waveDifficultyText;

    public TextMesh waveNumberText;

    public TextMesh totalTimeText;

    public TextMesh totalKilledText;

    public TextMesh totalElementsCastedText;

    public TextMesh totalBulletsShotText;

    public TextMesh totalKillsByFireText;

    public TextMesh totalKillsByIceText;

    public TextMesh totalKillsByElectricityText;

    public TextMesh totalKillsByExplosivesText;

    public TextMesh totalKillsByBulletsText;

    public TextMesh totalKillsByHeadshotText;

    public TextMesh totalDamageTakenText;

    public TextMesh totalEquipmentHackedText;

    public TextMesh totalSyntheticsMadeText;

    public TextMesh totalUpgradesPurchasedText;

    public TextMesh totalDistanceMovedText;

    /// <summary>
    /// Static and non-serialized, so these values are shared by every instance, outlive scene loads
    /// and are not stored with the component.
    /// </summary>
    [System.NonSerialized]
    public static float hours;

    [System.NonSerialized]
    public static float minutes;

    [System.NonSerialized]
    public static float seconds;

    [System.NonSerialized]
    public static int waveNumber;

    [System.NonSerialized]
    public static int waveDifficulty;

    [System.NonSerialized]
    public static int totalKilled;

    [System.NonSerialized]
    public static int totalElementsCasted;

    [System.NonSerialized]
    public static int totalBulletsShot;

    [System.NonSerialized]
    public static int totalKillsByFire;

    [System.NonSerialized]
    public static int totalKillsByIce;

    [System.NonSerialized]
    public static int totalKillsByElectricity;

    [System.NonSerialized]
    public static int totalKillsByExplosives;

    [System.NonSerialized]
    public static int totalKillsByBullets;

    [System.NonSerialized]
    public static int totalKillsByHeadshot;

    [System.NonSerialized]
    public static int totalDamageTaken;

    [System.NonSerialized]
    public static int totalEquipmentHacked;

    [System.NonSerialized]
    public static int totalSyntheticsMade;

    [System.NonSerialized]
    public static int totalUpgradesPurchased;

    [System.NonSerialized]
    public static float totalDistanceMoved;

    public virtual void Start()
    {
        if (showStats)
        {
            // Runs once per end screen, inserting waveNumber with the current survival difficulty
            // into the high-score table.
            if (VTCells)
            {
                // The difficulty is read from SavingManager and cast to string.
                AddScore("VT Cells", waveNumber, (string)SavingManager.survivalDifficulty);
            }
            else
            {
                if (VTLabs)
                {
                    AddScore("VT Labs", waveNumber, (string)SavingManager.survivalDifficulty);
                }
                else
                {
                    if (VTCentralServers)
                    {
                        AddScore("VT Central Servers", waveNumber, (string)SavingManager.survivalDifficulty);
                    }
                    else
                    {
                        if (VTRooftops)
                        {
                            AddScore("VT Rooftops", waveNumber, (string)SavingManager.survivalDifficulty);
                        }
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        if (showStats)
        {
            // The cursor is shown while the stats screen is up so the buttons can be clicked.
            Screen.showCursor = true;
            // Clicks are resolved by casting a ray from the mouse position up to 100 units into
            // the scene and checking the hit object's name.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = default(RaycastHit);
            if (Input.GetButtonDown("Shoot"))
            {
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // Scene loads go through whatever under the GUI object handles CallLoadLevel;
                    // DontRequireReceiver means a missing handler raises no error.
                    GameObject GUI = GameObject.Find("GUI");
                    if (hit.collider.gameObject.name == "ReplayMap")
                    {
                        if (VTCells)
                        {
                            GUI.BroadcastMessage("CallLoadLevel", "2. VT_Cells_A_Survival", SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            if (VTLabs)
                            {
                                GUI.BroadcastMessage("CallLoadLevel", "3. VT_Labs_A_Survival", SendMessageOptions.DontRequireReceiver);
                            }
                            else
                            {
                                if (VTCentralServers)
                                {
                                    GUI.BroadcastMessage("CallLoadLevel", "4. VT_CentralServers_A_Survival", SendMessageOptions.DontRequireReceiver);
                                }
                                else
                                {
                                    if (VTRooftops)
                                    {
                                        GUI.BroadcastMessage("CallLoadLevel", "5. VT_Rooftops_Survival", SendMessageOptions.DontRequireReceiver);
                                    }
                                }
                            }
                        }

                        StoreManager storeManager = GetComponent<StoreManager>();
                        // Replay starts a fresh run: upgrades are cleared, Synthetics set to 3000,
                        // the fader told to load, the stats panel hidden and the counters zeroed.
                        ResetSkills();
                        HUD.Synthetics = 3000;
                        CameraFader.loadNextLevel = true;
                        Stats.SetActive(false);
                        ResetStats();
                    }

                    if (hit.collider.gameObject.name == "QuitToMenu")
                    {
                        // Quitting leaves purchased upgrades and Synthetics untouched but still
                        // zeroes the run counters.
                        GUI.BroadcastMessage("CallLoadLevel", "0. Main_Menu", SendMessageOptions.DontRequireReceiver);
                        CameraFader.loadNextLevel = true;
                        Stats.SetActive(false);
                        ResetStats();
                    }
                }
            }

            // Wording depends on the count: 0 or 1 reads Wave, 2 to 49 reads Waves, and 50 or more
            // adds the closing line.
            if (waveNumber > 1)
            {
                if (waveNumber >= 50)
                {
                    waveNumberText.text = "[You Survived " + waveNumber + " Waves - You've proven yourself worthy of this power!]";
                }
                else
                {
                    waveNumberText.text = "[You Survived " + waveNumber + " Waves]";
                }
            }
            else
            {
                waveNumberText.text = "[You Survived " + waveNumber + " Wave]";
            }

            // These three checks run in order, so a later true check overwrites the earlier text:
            // seconds alone show only under a minute.
            if (hours > 0)
            {
                // Example: hours 1, minutes 5 and seconds 7.4 show 1 Hour 5 Minutes 7 Seconds],
                // since f0 rounds to whole numbers.
                totalTimeText.text = " " + hours.ToString("f0") + " Hour " + minutes.ToString("f0") + " Minutes " + seconds.ToString("f0") + " Seconds]";
            }

            if (hours == 0)
            {
                totalTimeText.text = " " + minutes.ToString("f0") + " Minutes " + seconds.ToString("f0") + " Seconds]";
            }

            if (hours == 0 && minutes == 0)
            {
                totalTimeText.text = " " + seconds.ToString("f0") + " Seconds]";
            }

            waveDifficultyText.text = " " + SavingManager.survivalDifficulty + "]";
            totalKilledText.text = " " + totalKilled + " Kills]";
            totalElementsCastedText.text = " " + totalElementsCasted + " Casted Elements]";
            totalBulletsShotText.text = " " + totalBulletsShot + " Bullets]";
            totalKillsByFireText.text = " " + totalKillsByFire + " Kills]";
            totalKillsByIceText.text = " " + totalKillsByIce + " Kills]";
            totalKillsByElectricityText.text = " " + totalKillsByElectricity + " Kills]";
            totalKillsByExplosivesText.text = " " + totalKillsByExplosives + " Kills]";
            totalKillsByBulletsText.text = " " + totalKillsByBullets + " Kills]";
            totalKillsByHeadshotText.text = " " + totalKillsByHeadshot + " Kills]";
            totalDamageTakenText.text = " " + totalDamageTaken + " Damage]";
            totalEquipmentHackedText.text = " " + totalEquipmentHacked + " Hacks]";
            totalSyntheticsMadeText.text = " " + totalSyntheticsMade + " Synthetics]";
            totalUpgradesPurchasedText.text = " " + totalUpgradesPurchased + " Upgrades]";
            // Distance is shown to two decimals, so 1234.567 appears as 1234.57.
            totalDistanceMovedText.text = " " + totalDistanceMoved.ToString("f2") + " Meters]";
        }

        // Minutes roll over at 60 seconds, keeping the fractional overshoot.
        if (gatherStats)
        {
            seconds += Time.deltaTime;
            // Example: seconds 59.99 plus a 0.03 frame becomes 0.02, with one more minute.
            if (seconds >= 60)
            {
                seconds -= 60;
                minutes += 1;
            }

            if (minutes >= 60)
            {
                // Minutes only grow in whole steps, so resetting to zero at 60 loses nothing.
                minutes = 0;
                hours += 1;
            }
        }
    }

    /// <summary>
    /// Also zeroes WaveManager.CurrentWave, so the wave counter and the displayed wave stay in
    /// step, and its ramp, so the next run starts as easy as the first.
    /// </summary>
    public virtual void ResetStats()
    {
        hours = 0;
        minutes = 0;
        seconds = 0;
        waveNumber = 0;
        WaveManager.CurrentWave = 0;
        WaveManager.EIT = 10f;
        WaveManager.MOS1 = WaveManager.MOS2 = WaveManager.MOS3 = WaveManager.MOS4 = 0;
        WaveManager.SC1 = WaveManager.SC2 = WaveManager.SC3 = WaveManager.SC4 = 0;
        WaveManager.CallEvery6 = WaveManager.CallEvery8 = WaveManager.CallEvery10 = WaveManager.CallEvery12 = 0;
        totalKilled = 0;
        totalElementsCasted = 0;
        totalBulletsShot = 0;
        totalKillsByFire = 0;
        totalKillsByIce = 0;
        totalKillsByElectricity = 0;
        totalKillsByExplosives = 0;
        totalKillsByBullets = 0;
        totalKillsByHeadshot = 0;
        totalDamageTaken = 0;
        totalEquipmentHacked = 0;
        totalSyntheticsMade = 0;
        totalUpgradesPurchased = 0;
        totalDistanceMoved = 0.0f;
    }

    /// <summary>
    /// Inserts an entry into a ten-slot descending table in PlayerPrefs, using keys 0HighestWave to
    /// 9HighestWave with matching Name and Difficulty keys. Walking from slot 0, an entry that
    /// beats a stored score takes its place, and the displaced entry is carried on to the next
    /// slot; whatever is still carried after slot 9 is dropped. Example: stored 12, 8, 5 and a new
    /// 9 give 12, 9, 8, 5.
    /// </summary>
    public virtual void AddScore(string name, int score, string difficulty)
    {
        int tempScore = score;
        string tempName = name;
        string tempDifficulty = difficulty;
        int i = 0;
        for (i = 0; i < 10; i++)
        {
            if (PlayerPrefs.HasKey(i + "HighestWave"))
            {
                // Strictly less, so a tie leaves the older entry above the new one.
                if (PlayerPrefs.GetInt(i + "HighestWave") < tempScore)
                {
                    int oldScore = PlayerPrefs.GetInt(i + "HighestWave");
                    string oldName = PlayerPrefs.GetString(i + "HighestWaveName");
                    string oldDifficulty = PlayerPrefs.GetString(i + "HighestWaveDifficulty");
                    PlayerPrefs.SetInt(i + "HighestWave", tempScore);
                    PlayerPrefs.SetString(i + "HighestWaveName", tempName);
                    PlayerPrefs.SetString(i + "HighestWaveDifficulty", tempDifficulty);
                    tempScore = oldScore;
                    tempName = oldName;
                    tempDifficulty = oldDifficulty;
                }
            }
            else
            {
                // An empty slot takes the carried entry; the carry then becomes 0 with blank
                // texts, so later empty slots fill with zero placeholders and all ten keys exist
                // after the first call.
                PlayerPrefs.SetInt(i + "HighestWave", tempScore);
                PlayerPrefs.SetString(i + "HighestWaveName", tempName);
                PlayerPrefs.SetString(i + "HighestWaveDifficulty", tempDifficulty);
                tempScore = 0;
                tempName = string.Empty;
                tempDifficulty = string.Empty;
            }
        }
    }

    /// <summary>
    /// Sets the StoreManager upgrade flags listed here to false and their levels and stim-pack
    /// counts to 0, so a replayed map starts with none of them; here it is called only on Replay.
    /// </summary>
    public virtual void ResetSkills()
    {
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
