/*
 * Runs the enemy waves of a level scene. It keeps the wave counter in static fields, sums each
 * wave's planned enemies from seven EnemiesSpawner components, and checks every frame whether the
 * wave is cleared. A clear advances the counter, resets the spawners, saves progress in story
 * scenes and raises the store flag. Once per wave, under the static IncreaseStats flag, Update
 * writes a table of spawner values chosen by the inspector flags; survival tables come from a
 * static ramp that UpdateWaveSettings grows. Passing TotalWaves starts loadNextLevel, and survival
 * scenes hand the run to a paired scene at fixed waves.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class WaveManager : MonoBehaviour
{
    /// <summary>
    /// Index of the last wave. Start fills TotalEnemiesPerWave for waves 0 through TotalWaves, so
    /// the default of 20 gives 21 totals, and every spawner's MaxSpawnPerWave needs at least that
    /// many entries. In Update, a CurrentWave above this value starts loadNextLevel.
    /// </summary>
    public int TotalWaves = 20;
    /// <summary>
    /// Each of the seven enemy objects must carry an EnemiesSpawner component. Start and Update
    /// take it with GetComponent and use it with no null check. Start reads all seven even in
    /// scenes whose tables never write to some of them.
    /// </summary>
    public GameObject             Mercenary;
    public GameObject        Sharpshooter;
    public GameObject ExplosivesTechnician;
    public GameObject           Commander;
    public GameObject         Elementalist;
    public GameObject          MechSpider;
    public GameObject            Assassin;
    /// <summary>
    /// The seven story flags choose the fixed wave tables in Update, the loading and saving calls
    /// in Awake and on each cleared wave, and the scene that loadNextLevel loads. The flag tests
    /// are separate ifs, but each table clears IncreaseStats once it writes. If two flags were set,
    /// only the first block in Update whose band matched would apply in that frame.
    /// </summary>
    public bool VTCellsA;
    public bool VTCellsB;
    public bool VTLabsA;
    public bool VTLabsB;
    public bool VTCentralServersA;
    public bool VTCentralServersB;
    public bool VTRooftops;
    /// <summary>
    /// The seven survival flags choose the ramped tables in Update and the scene swaps at fixed
    /// waves. For these scenes Awake copies the carried-over wave into SurvivalStats, and
    /// loadNextLevel only sets CameraFader.loadNextLevel, storing no progress.
    /// </summary>
    public bool VTCellsASurvival;
    public bool VTCellsBSurvival;
    public bool VTLabsASurvival;
    public bool VTLabsBSurvival;
    public bool VTCentralServersASurvival;
    public bool VTCentralServersBSurvival;
    public bool VTRooftopsSurvival;
    [System.NonSerialized]
    public static int StartAtWave;
    [System.NonSerialized]
    public static int  CurrentWave;
    [System.NonSerialized]
    public static int     AllSpawned;
    [System.NonSerialized]
    public static int TotalOnScreen;
    /// <summary>
    /// Cached spawner components of the seven enemy objects. Start sets them before the totals loop
    /// and ResetWaveSpawners use them, and Update fetches them again at the top of every frame.
    /// </summary>
    private EnemiesSpawner             mercenarySpawner;
    private EnemiesSpawner             sharpshooterSpawner;
    private EnemiesSpawner explosivesTechnicianSpawner;
    private EnemiesSpawner             commanderSpawner;
    private EnemiesSpawner             elementalistSpawner;
    private EnemiesSpawner             mechSpiderSpawner;
    private EnemiesSpawner             assassinSpawner;
    /// <summary>
    /// Per-wave enemy totals indexed by wave number, filled once in Start as the sum of the seven
    /// spawners' MaxSpawnPerWave entries. For example, if wave 3's entries are 2, 1, 1, 1, 0, 0 and
    /// 0, slot 3 holds 5, and wave 3 clears once AllSpawned reaches 5 with nothing on screen.
    /// </summary>
    private Array TotalEnemiesPerWave = new Array();
    [System.NonSerialized]
    public static bool IncreaseStats = true;
    [System.NonSerialized]
    public static int MOS1;
    [System.NonSerialized]
    public static int MOS2;
    [System.NonSerialized]
    public static int MOS3;
    [System.NonSerialized]
    public static int MOS4;
    [System.NonSerialized]
    public static int SC1;
    [System.NonSerialized]
    public static int SC2;
    [System.NonSerialized]
    public static int SC3;
    [System.NonSerialized]
    public static int SC4;
    [System.NonSerialized]
    public static int CallEvery6;
    [System.NonSerialized]
    public static int CallEvery8;
    [System.NonSerialized]
    public static int CallEvery10;
    [System.NonSerialized]
    public static int CallEvery12;
    [System.NonSerialized]
    public static float EIT = 10f;
    /// <summary>
    /// SavingManager component found by tag. It is fetched in Awake for story scenes and again on
    /// each story wave clear before the save calls.
    /// </summary>
    private SavingManager savingManager;
    /// <summary>
    /// Guards the stage-end coroutine and a survival scene swap so each starts only once.
    /// </summary>
    private bool LoadedNextLevel;
    /// <summary>
    /// Set in Awake when a survival scene starts past wave 0, that is, after a scene swap.
    /// </summary>
    private bool RampAdvanced;
    /// <summary>
    /// Difficulty offset added to every ExtraInbetweenTime that Update writes. It is recomputed
    /// each frame from SavingManager.tempDifficulty as 3, 0 or -2 for the values 1, 2 and 3. For
    /// any other value it keeps its previous value, which is 0 before the first assignment.
    /// </summary>
    private float AddedTime;

    /// <summary>
    /// Awake runs before any Start in the scene, so story scenes load skills and level data here
    /// for Start to read. IncreaseStats is reset because it is static and may still be false from
    /// the previous scene; otherwise the first frame would write no table. RampAdvanced is taken
    /// from CurrentWave before story scenes overwrite it in Start, and only the survival path reads
    /// it.
    /// </summary>
    public virtual void Awake ()
    {
        WaveManager.IncreaseStats = true;
        RampAdvanced = CurrentWave > 0;
        if (VTCellsA || VTCellsB || VTLabsA || VTLabsB || VTCentralServersA || VTCentralServersB || VTRooftops)
        {
            // The object tagged SavingManager must exist in every story scene, since the result of
            // FindWithTag is used directly.
            savingManager = ((GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>()) as SavingManager);
            savingManager.LoadPlayerSkills();
            savingManager.LoadLevel();
        }
        if (VTCellsASurvival || VTCellsBSurvival || VTLabsASurvival || VTLabsBSurvival || VTCentralServersASurvival || VTCentralServersBSurvival || VTRooftopsSurvival)
            SurvivalStats.waveNumber = CurrentWave;
    }

    /// <summary>
    /// Story scenes restore the wave number and Synthetics from the SavingManager temp values, read
    /// after Awake's LoadLevel call; survival scenes keep CurrentWave as it stands. The spawner
    /// fields must be assigned before the totals loop and ResetWaveSpawners, which both dereference
    /// them.
    /// </summary>
    public virtual void Start ()
    {
        if (VTCellsA || VTCellsB || VTLabsA || VTLabsB || VTCentralServersA || VTCentralServersB || VTRooftops)
        {
            // Within this class, each story wave clear writes the new wave into tempWaveNumber and
            // loadNextLevel writes 0. A stage therefore resumes at the wave reached at the last
            // save, or starts at wave 0.
            StartAtWave = SavingManager.tempWaveNumber;
            CurrentWave = StartAtWave;
            // Synthetics are restored together with the wave number, because every story clear
            // saves them as a pair.
            HUD.Synthetics = SavingManager.tempSynthetics;
        }
        mercenarySpawner = ((Mercenary.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        sharpshooterSpawner = ((Sharpshooter.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        explosivesTechnicianSpawner = ((ExplosivesTechnician.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        commanderSpawner = ((Commander.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        elementalistSpawner = ((Elementalist.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        mechSpiderSpawner = ((MechSpider.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        assassinSpawner = ((Assassin.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        {
            // Runs TotalWaves + 1 times, covering waves 0 through TotalWaves inclusive. Update's
            // cleared-wave test reads this array only while CurrentWave <= TotalWaves, which is
            // the range filled here. All seven spawners are summed even where a level's tables
            // never configure some of them, so those spawners' MaxSpawnPerWave entries still count
            // toward each wave's total.
            for (int element = 0; element < TotalWaves + 1; element++)
            {
                TotalEnemiesPerWave[element] = (mercenarySpawner.MaxSpawnPerWave[element] + sharpshooterSpawner.MaxSpawnPerWave[element] + explosivesTechnicianSpawner.MaxSpawnPerWave[element] + commanderSpawner.MaxSpawnPerWave[element] + elementalistSpawner.MaxSpawnPerWave[element] + mechSpiderSpawner.MaxSpawnPerWave[element] + assassinSpawner.MaxSpawnPerWave[element]);
            }
        }
        // Starts the first wave with zeroed spawner counters, AllSpawned and TotalOnScreen. If
        // wave 0's planned totals sum to zero, the cleared-wave test already holds on the first
        // frame and wave 0 ends at once.
        ResetWaveSpawners();
    }

    /// <summary>
    /// Each frame Update refreshes the spawner references, derives AddedTime, handles a cleared
    /// wave, and writes the current band if IncreaseStats is set. It then runs the stage-end, wave
    /// 99 and survival swap checks. The cleared-wave step comes before the tables, so the new
    /// wave's values are written in the same frame. The survival tables come before the swap check,
    /// so the ramp has already stepped for the new wave when the next scene takes over.
    /// </summary>
    public virtual void Update ()
    {
        // Fetched again every frame, so the fields always refer to the components currently on the
        // seven objects.
        mercenarySpawner = ((Mercenary.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        sharpshooterSpawner = ((Sharpshooter.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        explosivesTechnicianSpawner = ((ExplosivesTechnician.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        commanderSpawner = ((Commander.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        elementalistSpawner = ((Elementalist.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        mechSpiderSpawner = ((MechSpider.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        assassinSpawner = ((Assassin.GetComponent<EnemiesSpawner>()) as EnemiesSpawner);
        // Example: tempDifficulty 3 gives AddedTime -2, so a table entry of 6 becomes an interval
        // of 4. With tempDifficulty 1 the same entry becomes 9.
        if (SavingManager.tempDifficulty == 1)
            AddedTime = 3;
        else if (SavingManager.tempDifficulty == 2)
            AddedTime = 0;
        else if (SavingManager.tempDifficulty == 3)
            AddedTime = -2;
        // A wave counts as cleared only when three things hold: the wave index is still within
        // TotalWaves, every enemy planned for this wave has spawned, and none is left on screen.
        // The elements of TotalEnemiesPerWave are untyped objects holding ints, so the
        // greater-or-equal test unboxes the wave's total first.
        // ResetWaveSpawners sets AllSpawned and TotalOnScreen back to zero, so this block runs
        // once per cleared wave and not on every frame.
        if (CurrentWave <= TotalWaves && WaveManager.AllSpawned >= (int)TotalEnemiesPerWave[WaveManager.CurrentWave] && TotalOnScreen == 0)
        {
            // Story clear. The counter is advanced before the save, so tempWaveNumber records the
            // wave about to start. Synthetics are copied from the HUD, so a reload resumes with
            // both values. The store opens only when the new wave is above 1: clearing wave 0
            // skips it, and clearing wave 1 opens it.
            if (VTCellsA || VTCellsB || VTLabsA || VTLabsB || VTCentralServersA || VTCentralServersB || VTRooftops)
            {
                savingManager = ((GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>()) as SavingManager);
                CurrentWave++;
                ResetWaveSpawners();
                WaveManager.IncreaseStats = true;
                // StoreManager.UpdateGraphics is raised together with IncreaseStats on every
                // clear, in story and survival scenes alike.
                StoreManager.UpdateGraphics = true;
                SavingManager.tempSynthetics = HUD.Synthetics;
                SavingManager.tempWaveNumber = CurrentWave;
                savingManager.SaveLevel();
                savingManager.SavePlayerSkills();
                if (CurrentWave > 1)
                    AccessStore();
            }
            else
            {
                // Survival clear. Nothing is saved, but SurvivalStats.waveNumber follows the
                // counter. The store rule is the same as in story scenes.
                CurrentWave++;
                SurvivalStats.waveNumber = CurrentWave;
                ResetWaveSpawners();
                WaveManager.IncreaseStats = true;
                StoreManager.UpdateGraphics = true;
                if (CurrentWave > 1)
                    AccessStore();
            }
        }
        // Seven wave bands: 0–1, 2–3, 4–5, 6–7, 8–9, 10–11 and 12–14. Each writes MaxOnScreen,
        // ExtraInbetweenTime and SpawnCount for the mercenary, sharpshooter, explosives technician
        // and commander spawners only; the other three keep what they held. Interval bases by band
        // are 6, 6, 7, 6, 8, 10 and 9, and the commander's are 12, 12, 14, 12, 16, 16 and 16. A
        // wave above 14 matches no band, so nothing is written and IncreaseStats stays true.
        if (VTCellsA)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                // Example at tempDifficulty 1, wave 0: mercenaries come two per batch, up to three
                // on screen, every 6 + 3 = 9, and commanders every 12 + 3 = 15.
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (12 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                // Waves 2–3 are the only band of this table with three mercenaries per batch and
                // four allowed on screen.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (12 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (7 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (7 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (7 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (14 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                // Waves 6–7 drop mercenaries to one per batch with three on screen, and return to
                // the intervals of waves 0–1.
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (12 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (8 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (8 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (8 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                // Waves 10–11 have the widest base of this table, 10, while the commander's stays
                // at 16 as in the bands around it.
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (10 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (10 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (10 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (9 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 1;
                sharpshooterSpawner.ExtraInbetweenTime = (9 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (9 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
        }
        // Same bands and the same four spawners as VTCellsA, but sharpshooters may have two on
        // screen in every band. Bases by band are 5, 4, 5, 5, 6, 7 and 8, and the commander's are
        // 10, 8, 10, 10, 10, 14 and 16.
        if (VTCellsB)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                // Example at tempDifficulty 2, wave 1: mercenaries and sharpshooters both come two
                // per batch every 5, and the commander every 10.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                // From waves 8–9 mercenaries drop to one per batch and three on screen. Waves
                // 12–14 return to two per batch and four on screen.
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (7 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (7 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (7 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (14 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                // Waves 12–14 are the only band of this table that allows two explosives
                // technicians on screen.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (8 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (8 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (8 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
        }
        // Adds the elementalist spawner to the four written by the Cells tables. The elementalist
        // always gets one on screen, one per batch and the commander's interval. Bases by band are
        // 4, 5, 4, 4, 6, 9 and 8, and commander and elementalist use 8, 10, 8, 8, 12, 16 and 16.
        if (VTLabsA)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (8 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (10 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (8 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (8 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                // Waves 8–9 are the only band of this table with three mercenaries per batch; two
                // explosives technicians may also be on screen. At tempDifficulty 3 their interval
                // is 6 - 2 = 4.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (12 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (12 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                // Waves 10–11 have the widest base here, 9, and cut mercenaries and sharpshooters
                // to one per batch.
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (9 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (9 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (9 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (16 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 3;
                mercenarySpawner.ExtraInbetweenTime = (8 + AddedTime);
                mercenarySpawner.SpawnCount = 1;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (8 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (8 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (16 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (16 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
        }
        // Writes the same five spawners as VTLabsA. Bases by band are 5, 4, 4, 5, 7, 6 and 5, and
        // commander and elementalist use 10, 8, 8, 10, 14, 12 and 10. From waves 4–5 on, two
        // explosives technicians may be on screen. Waves 0–1 allow three sharpshooters and bring
        // three mercenaries per batch.
        if (VTLabsB)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 3;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (10 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 1;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (8 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (8 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (8 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                // Waves 6–7 are the only band of this table that spawns explosives technicians two
                // per batch.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (10 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                // Waves 8–9 have the widest intervals of this table: 7 for most spawners and 14
                // for commander and elementalist.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (7 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (7 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (7 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (14 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (14 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (12 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (12 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (10 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
        }
        // Adds the mech spider spawner, for six written spawners in all; the assassin is left
        // alone. Mech spiders share the interval of the first three spawners, allow four on
        // screen, and come two per batch, or three in waves 12–14. The base runs 4, 3, 3, 4, 6, 5
        // and 5 by band, and commander and elementalist use 6, 5, 5, 7, 10, 9 and 9.
        if (VTCentralServersA)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 3;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (6 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (6 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                // Waves 2–5 spawn explosives technicians two per batch; every other band of this
                // table uses one.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (5 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (5 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                // Waves 4–5 are the only band here with three mercenaries per batch.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (5 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (5 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (7 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (7 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                // From waves 8–9 sharpshooters come one per batch. Waves 12–14 return them to two.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (6 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (6 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (6 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (10 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (10 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (6 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 1;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (9 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (9 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (5 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (5 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (5 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (5 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (9 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (9 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (5 + AddedTime);
                mechSpiderSpawner.SpawnCount = 3;
                WaveManager.IncreaseStats = false;
            }
        }
        // From waves 2–3 on, every spawner in this table shares one base per band: 3, 3, 4, 3, 2
        // and 1. In waves 0–1 the base is 4, except the mech spider's, which is 6. Mech spiders
        // allow 4 on screen in waves 0–3, 5 from waves 4–5, and 6 in waves 12–14; from waves 8–9
        // they come three per batch.
        if (VTCentralServersB)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 3;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (4 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (6 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 4;
                mechSpiderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 5;
                mechSpiderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (4 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 5;
                mechSpiderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                mechSpiderSpawner.SpawnCount = 2;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 5;
                mechSpiderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                mechSpiderSpawner.SpawnCount = 3;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                // Example at tempDifficulty 2, wave 10: every spawner waits 2 + 0 = 2.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (2 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (2 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (2 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (2 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (2 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 5;
                mechSpiderSpawner.ExtraInbetweenTime = (2 + AddedTime);
                mechSpiderSpawner.SpawnCount = 3;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                // Waves 12–14 use a base of 1, so tempDifficulty 1, 2 and 3 give intervals of 4, 1
                // and -1.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (1 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (1 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (1 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (1 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (1 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                mechSpiderSpawner.MaxOnScreen = 6;
                mechSpiderSpawner.ExtraInbetweenTime = (1 + AddedTime);
                mechSpiderSpawner.SpawnCount = 3;
                WaveManager.IncreaseStats = false;
            }
        }
        // Writes the assassin instead of the mech spider, six spawners in all, and every spawner
        // shares one base per band: 4, 3, 3, 3, 2, 1 and 0. Waves 0–1 bring three mercenaries per
        // batch and allow three sharpshooters. Commanders may reach two on screen from waves 8–9,
        // elementalists from 10–11, and assassins in 12–14.
        if (VTRooftops)
        {
            if (((((((CurrentWave >= 0)) && ((CurrentWave < 2)))) && WaveManager.IncreaseStats)))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (4 + AddedTime);
                mercenarySpawner.SpawnCount = 3;
                sharpshooterSpawner.MaxOnScreen = 3;
                sharpshooterSpawner.ExtraInbetweenTime = (4 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (4 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (4 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (4 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (4 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 2)) && ((CurrentWave < 4)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (3 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 4)) && ((CurrentWave < 6)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 1;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (3 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 6)) && ((CurrentWave < 8)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (3 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (3 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (3 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 1;
                commanderSpawner.ExtraInbetweenTime = (3 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (3 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (3 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 8)) && ((CurrentWave < 10)))) && WaveManager.IncreaseStats))
            {
                // Waves 8–9 are the first band of this table that allows two commanders on screen.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (2 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (2 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (2 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 2;
                commanderSpawner.ExtraInbetweenTime = (2 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 1;
                elementalistSpawner.ExtraInbetweenTime = (2 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (2 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 10)) && ((CurrentWave < 12)))) && WaveManager.IncreaseStats))
            {
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (1 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (1 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (1 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 2;
                commanderSpawner.ExtraInbetweenTime = (1 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 2;
                elementalistSpawner.ExtraInbetweenTime = (1 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 1;
                assassinSpawner.ExtraInbetweenTime = (1 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
            else if ((((((CurrentWave >= 12)) && ((CurrentWave <= 14)))) && WaveManager.IncreaseStats))
            {
                // The base here is 0, so each interval equals AddedTime alone: 3, 0 or -2.
                mercenarySpawner.MaxOnScreen = 4;
                mercenarySpawner.ExtraInbetweenTime = (0 + AddedTime);
                mercenarySpawner.SpawnCount = 2;
                sharpshooterSpawner.MaxOnScreen = 2;
                sharpshooterSpawner.ExtraInbetweenTime = (0 + AddedTime);
                sharpshooterSpawner.SpawnCount = 2;
                explosivesTechnicianSpawner.MaxOnScreen = 2;
                explosivesTechnicianSpawner.ExtraInbetweenTime = (0 + AddedTime);
                explosivesTechnicianSpawner.SpawnCount = 2;
                commanderSpawner.MaxOnScreen = 2;
                commanderSpawner.ExtraInbetweenTime = (0 + AddedTime);
                commanderSpawner.SpawnCount = 1;
                elementalistSpawner.MaxOnScreen = 2;
                elementalistSpawner.ExtraInbetweenTime = (0 + AddedTime);
                elementalistSpawner.SpawnCount = 1;
                assassinSpawner.MaxOnScreen = 2;
                assassinSpawner.ExtraInbetweenTime = (0 + AddedTime);
                assassinSpawner.SpawnCount = 1;
                WaveManager.IncreaseStats = false;
            }
        }
        // Each survival table is written at most once per wave. UpdateWaveSettings steps the ramp
        // first; then waves 0–9 get fixed counts and waves 10–99 get counts built from the ramp,
        // all with EIT + AddedTime as the interval. A wave of 100 or more matches neither band but
        // still clears IncreaseStats, so nothing is retried on later frames. Only the four
        // spawners of the Cells story tables are written.
        if ((VTCellsASurvival || VTCellsBSurvival))
        {
            if (WaveManager.IncreaseStats)
            {
                // Called before the band values are read, so the wave 10+ counts and EIT already
                // include this wave's step. After a scene swap the first call returns early and
                // keeps the step the previous scene already took for this wave.
                UpdateWaveSettings();
                if ((((CurrentWave >= 0)) && ((CurrentWave < 10))))
                {
                    // Counts are fixed for waves 0–9, but the interval still shrinks each wave
                    // through EIT. At tempDifficulty 2 the third call leaves EIT at 9.4, so every
                    // spawner here waits 9.4.
                    mercenarySpawner.MaxOnScreen = 4;
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = 2;
                    sharpshooterSpawner.MaxOnScreen = 2;
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = 1;
                    explosivesTechnicianSpawner.MaxOnScreen = 2;
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = 1;
                    commanderSpawner.MaxOnScreen = 1;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = 1;
                }
                else if ((((CurrentWave >= 10)) && ((CurrentWave < 100))))
                {
                    // From wave 10 the counts follow the ramp. Starting from zero with no skipped
                    // call, wave 10 is the eleventh call. MOS2 and SC2 rose once at the eighth
                    // call, and MOS3 and SC3 once at the tenth. Mercenaries therefore get 2 + 1 =
                    // 3 on screen and 1 + 1 = 2 per batch, and sharpshooters 1 + 1 = 2 on screen
                    // and SC3 = 1 per batch.
                    mercenarySpawner.MaxOnScreen = (2 + WaveManager.MOS2);
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = (1 + WaveManager.SC2);
                    sharpshooterSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = WaveManager.SC3;
                    explosivesTechnicianSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = WaveManager.SC3;
                    commanderSpawner.MaxOnScreen = WaveManager.MOS4;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = WaveManager.SC4;
                }
                WaveManager.IncreaseStats = false;
            }
        }
        // Same ramp and bands as the Cells survival block, with the elementalist added. In both
        // bands it takes the commander's values: one and one before wave 10, then MOS4 and SC4.
        if ((VTLabsASurvival || VTLabsBSurvival))
        {
            if (WaveManager.IncreaseStats)
            {
                UpdateWaveSettings();
                if ((((CurrentWave >= 0)) && ((CurrentWave < 10))))
                {
                    mercenarySpawner.MaxOnScreen = 4;
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = 2;
                    sharpshooterSpawner.MaxOnScreen = 2;
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = 1;
                    explosivesTechnicianSpawner.MaxOnScreen = 2;
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = 1;
                    commanderSpawner.MaxOnScreen = 1;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = 1;
                    elementalistSpawner.MaxOnScreen = 1;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = 1;
                }
                else if ((((CurrentWave >= 10)) && ((CurrentWave < 100))))
                {
                    mercenarySpawner.MaxOnScreen = (2 + WaveManager.MOS2);
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = (1 + WaveManager.SC2);
                    sharpshooterSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = WaveManager.SC3;
                    explosivesTechnicianSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = WaveManager.SC3;
                    commanderSpawner.MaxOnScreen = WaveManager.MOS4;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = WaveManager.SC4;
                    elementalistSpawner.MaxOnScreen = WaveManager.MOS4;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = WaveManager.SC4;
                }
                WaveManager.IncreaseStats = false;
            }
        }
        // Adds the mech spider to the Labs survival set. It gets four on screen and two per batch
        // for waves 0–9, then 2 + MOS3 and 1 + SC3. With MOS3 and SC3 at 1 after the tenth call,
        // that is 3 on screen and 2 per batch.
        if ((VTCentralServersASurvival || VTCentralServersBSurvival))
        {
            if (WaveManager.IncreaseStats)
            {
                UpdateWaveSettings();
                if ((((CurrentWave >= 0)) && ((CurrentWave < 10))))
                {
                    mercenarySpawner.MaxOnScreen = 4;
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = 2;
                    sharpshooterSpawner.MaxOnScreen = 2;
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = 1;
                    explosivesTechnicianSpawner.MaxOnScreen = 2;
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = 1;
                    commanderSpawner.MaxOnScreen = 1;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = 1;
                    elementalistSpawner.MaxOnScreen = 1;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = 1;
                    mechSpiderSpawner.MaxOnScreen = 4;
                    mechSpiderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mechSpiderSpawner.SpawnCount = 2;
                }
                else if ((((CurrentWave >= 10)) && ((CurrentWave < 100))))
                {
                    mercenarySpawner.MaxOnScreen = (2 + WaveManager.MOS2);
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = (1 + WaveManager.SC2);
                    sharpshooterSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = WaveManager.SC3;
                    explosivesTechnicianSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = WaveManager.SC3;
                    commanderSpawner.MaxOnScreen = WaveManager.MOS4;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = WaveManager.SC4;
                    elementalistSpawner.MaxOnScreen = WaveManager.MOS4;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = WaveManager.SC4;
                    mechSpiderSpawner.MaxOnScreen = (2 + WaveManager.MOS3);
                    mechSpiderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mechSpiderSpawner.SpawnCount = (1 + WaveManager.SC3);
                }
                WaveManager.IncreaseStats = false;
            }
        }
        // Writes the assassin instead of the mech spider. From wave 10 the assassin takes the
        // commander's MOS4 and SC4 values. The swap check below skips Rooftops survival, so this
        // class never moves its run to another scene.
        if (VTRooftopsSurvival)
        {
            if (WaveManager.IncreaseStats)
            {
                UpdateWaveSettings();
                if ((((CurrentWave >= 0)) && ((CurrentWave < 10))))
                {
                    mercenarySpawner.MaxOnScreen = 4;
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = 2;
                    sharpshooterSpawner.MaxOnScreen = 2;
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = 1;
                    explosivesTechnicianSpawner.MaxOnScreen = 2;
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = 1;
                    commanderSpawner.MaxOnScreen = 1;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = 1;
                    elementalistSpawner.MaxOnScreen = 1;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = 1;
                    assassinSpawner.MaxOnScreen = 1;
                    assassinSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    assassinSpawner.SpawnCount = 1;
                }
                else if ((((CurrentWave >= 10)) && ((CurrentWave < 100))))
                {
                    mercenarySpawner.MaxOnScreen = (2 + WaveManager.MOS2);
                    mercenarySpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    mercenarySpawner.SpawnCount = (1 + WaveManager.SC2);
                    sharpshooterSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    sharpshooterSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    sharpshooterSpawner.SpawnCount = WaveManager.SC3;
                    explosivesTechnicianSpawner.MaxOnScreen = (1 + WaveManager.MOS3);
                    explosivesTechnicianSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    explosivesTechnicianSpawner.SpawnCount = WaveManager.SC3;
                    commanderSpawner.MaxOnScreen = WaveManager.MOS4;
                    commanderSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    commanderSpawner.SpawnCount = WaveManager.SC4;
                    elementalistSpawner.MaxOnScreen = WaveManager.MOS4;
                    elementalistSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    elementalistSpawner.SpawnCount = WaveManager.SC4;
                    assassinSpawner.MaxOnScreen = WaveManager.MOS4;
                    assassinSpawner.ExtraInbetweenTime = (WaveManager.EIT + AddedTime);
                    assassinSpawner.SpawnCount = WaveManager.SC4;
                }
                WaveManager.IncreaseStats = false;
            }
        }
        // In story scenes the counter passes TotalWaves when the last wave is cleared, for example
        // going from 20 to 21 with the default. The condition stays true on every later frame.
        if ((CurrentWave > TotalWaves) && !LoadedNextLevel)
        {
            LoadedNextLevel = true;
            StartCoroutine_Auto(loadNextLevel());
        }
        // In any survival scene, wave 99 sets PlayerHealth.currentHealth to 0 once nothing is on
        // screen. This already holds in the frame the counter reaches 99, because
        // ResetWaveSpawners has just zeroed TotalOnScreen.
        if (VTCellsASurvival || VTCellsBSurvival || VTLabsASurvival || VTLabsBSurvival || VTCentralServersASurvival || VTCentralServersBSurvival || VTRooftopsSurvival)
            if (((CurrentWave == 99) && ((TotalOnScreen) == 0)))
                PlayerHealth.currentHealth = 0;
        // Survival swaps are skipped in Rooftops survival and once LoadedNextLevel is set. Without
        // braces, the whole if/else-if chain below is the body of this test, and the inner flag
        // chain belongs to the wave 20/40/60/80 test. A scenes move to their B scene at waves 10,
        // 30, 50, 70 and 90, and B scenes return to A at 20, 40, 60 and 80. In story scenes no
        // survival flag matches, so nothing happens.
        if (!VTRooftopsSurvival && ((TotalOnScreen) == 0) && !LoadedNextLevel)
            if (((((CurrentWave == 10) || CurrentWave == 30) || CurrentWave == 50) || CurrentWave == 70) || CurrentWave == 90)
            {
                if (VTCellsASurvival)
                {
                    // The coroutine is started along with the fade-and-load request. In a survival
                    // scene it matches no story flag, so after its delay it only sets
                    // CameraFader.loadNextLevel.
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    // The CameraFader is found by tag at the moment of the swap, and the object
                    // tagged CameraFader must exist then.
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("2. VT_Cells_B_Survival").ToString());
                }
                else if (VTLabsASurvival)
                {
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("3. VT_Labs_B_Survival").ToString());
                }
                else if (VTCentralServersASurvival)
                {
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("4. VT_CentralServers_B_Survival").ToString());
                }
            }
            else if (((CurrentWave == 20 || CurrentWave == 40) || CurrentWave == 60) || CurrentWave == 80)
                if (VTCellsBSurvival)
                {
                    // The same steps as the branches above, sending each B survival scene back to
                    // its A scene.
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("2. VT_Cells_A_Survival").ToString());
                }
                else if (VTLabsBSurvival)
                {
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("3. VT_Labs_A_Survival").ToString());
                }
                else if (VTCentralServersBSurvival)
                {
                    LoadedNextLevel = true;
                    StartCoroutine_Auto(loadNextLevel());
                    CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
                    camfade.CallLoadLevel(("4. VT_CentralServers_A_Survival").ToString());
                }
    }

    /// <summary>
    /// Steps the survival ramp once per call. Every counter climbs, EIT drops by 0.2 while above 1,
    /// and a counter that reaches its period raises its pair of growth values up to their caps and
    /// starts over. Example: on the sixth call CallEvery6 hits 6, MOS1 and SC1 rise to 1, and the
    /// counter returns to 0, while CallEvery12 keeps climbing until the twelfth call.
    /// </summary>
    public virtual void UpdateWaveSettings ()
    {
        // A scene that takes over a run mid-way applies its wave's values without advancing the
        // ramp again: the scene before it already did for this wave.
        if (RampAdvanced)
        {
            // The flag is cleared before returning, so only the first call after a swap is skipped
            // and every later wave steps normally.
            RampAdvanced = false;
            return;
        }
        WaveManager.CallEvery6++;
        WaveManager.CallEvery8++;
        WaveManager.CallEvery10++;
        WaveManager.CallEvery12++;
        // Starting from 10, forty-five exact steps of 0.2 would reach 1, but float rounding can
        // leave one more step before the test stops it.
        if (!(WaveManager.EIT <= 1))
            WaveManager.EIT -= 0.2f;
        if (((WaveManager.CallEvery6) == 6))
        {
            // The cap test comes before the increment, so a value already at its cap stays there
            // while its counter keeps cycling and resetting.
            if ((WaveManager.MOS1) < 6)
                WaveManager.MOS1++;
            if ((WaveManager.SC1) < 4)
                WaveManager.SC1++;
            WaveManager.CallEvery6 = 0;
        }
        if (((WaveManager.CallEvery8) == 8))
        {
            if ((WaveManager.MOS2) < 5)
                WaveManager.MOS2++;
            if ((WaveManager.SC2) < 3)
                WaveManager.SC2++;
            WaveManager.CallEvery8 = 0;
        }
        if (((WaveManager.CallEvery10) == 10))
        {
            if ((WaveManager.MOS3) < 4)
                WaveManager.MOS3++;
            if ((WaveManager.SC3) < 3)
                WaveManager.SC3++;
            WaveManager.CallEvery10 = 0;
        }
        if (((WaveManager.CallEvery12) == 12))
        {
            if ((WaveManager.MOS4) < 3)
                WaveManager.MOS4++;
            if ((WaveManager.SC4) < 2)
                WaveManager.SC4++;
            WaveManager.CallEvery12 = 0;
        }
    }

    /// <summary>
    /// Returns all seven spawners to the start of a wave, whatever level flags are set: EndWave is
    /// cleared and Timer, TotalSpawned and InbetweenTime are zeroed. It also zeroes AllSpawned and
    /// TotalOnScreen, so Update's cleared-wave test stays false until the new wave has spawned its
    /// planned total and the on-screen count is back at zero. Call it only after Start has assigned
    /// the spawner fields.
    /// </summary>
    public virtual void ResetWaveSpawners ()
    {
        mercenarySpawner.EndWave = false;
        mercenarySpawner.Timer = 0;
        mercenarySpawner.TotalSpawned = 0;
        mercenarySpawner.InbetweenTime = 0;
        sharpshooterSpawner.EndWave = false;
        sharpshooterSpawner.Timer = 0;
        sharpshooterSpawner.TotalSpawned = 0;
        sharpshooterSpawner.InbetweenTime = 0;
        explosivesTechnicianSpawner.EndWave = false;
        explosivesTechnicianSpawner.Timer = 0;
        explosivesTechnicianSpawner.TotalSpawned = 0;
        explosivesTechnicianSpawner.InbetweenTime = 0;
        commanderSpawner.EndWave = false;
        commanderSpawner.Timer = 0;
        commanderSpawner.TotalSpawned = 0;
        commanderSpawner.InbetweenTime = 0;
        elementalistSpawner.EndWave = false;
        elementalistSpawner.Timer = 0;
        elementalistSpawner.TotalSpawned = 0;
        elementalistSpawner.InbetweenTime = 0;
        mechSpiderSpawner.EndWave = false;
        mechSpiderSpawner.Timer = 0;
        mechSpiderSpawner.TotalSpawned = 0;
        mechSpiderSpawner.InbetweenTime = 0;
        assassinSpawner.EndWave = false;
        assassinSpawner.Timer = 0;
        assassinSpawner.TotalSpawned = 0;
        assassinSpawner.InbetweenTime = 0;
        WaveManager.AllSpawned = 0;
        TotalOnScreen = 0;
    }

    /// <summary>
    /// Only raises the static StoreController.ControllerOn flag. Update calls it on every clear
    /// that starts wave 2 or later, and nothing in this class lowers the flag again.
    /// </summary>
    public virtual void AccessStore ()
    {
        StoreController.ControllerOn = true;
    }

    /// <summary>
    /// Coroutine for the end of a stage. After an 8-second WaitForSeconds, which follows
    /// Time.timeScale, it acts on the first set story flag: it asks the CameraFader to load the
    /// next scene and records the level index in SavingManager.tempCurrentLevel. Finishing a B
    /// stage or the rooftops also unlocks that area's survival mode, sets a log number, and loads
    /// the cutscene scene instead. Story scenes then zero the stored wave and save.
    /// </summary>
    public virtual IEnumerator loadNextLevel ()
    {
        yield return new WaitForSeconds(8);
        // Both objects are looked up after the delay, so the tagged SavingManager and CameraFader
        // must still exist when it ends.
        SavingManager savingManager = ((GameObject.FindWithTag("SavingManager").GetComponent<SavingManager>()) as SavingManager);
        CameraFader camfade = ((GameObject.FindWithTag("CameraFader").GetComponent<CameraFader>()) as CameraFader);
        // The flags are tested as an else-if chain, so only the first set flag acts. The A stages
        // load their B scene directly.
        if (VTCellsA)
        {
            camfade.CallLoadLevel(("2. VT_Cells_B").ToString());
            SavingManager.tempCurrentLevel = 3;
        }
        else
            if (VTCellsB)
        {
            // Finishing Cells B unlocks its survival flag and sends the player through the
            // cutscene scene with log number 3 and level index 4; the Labs and Central Servers B
            // branches do the same with their own values.
            SavingManager.tempVTC_SurvivalUnlocked = true;
            SavingManager.tempLogNumber = 3;
            camfade.CallLoadLevel(("0. Cutscenes").ToString());
            SavingManager.tempCurrentLevel = 4;
        }
        else
            if (VTLabsA)
        {
            camfade.CallLoadLevel(("3. VT_Labs_B").ToString());
            SavingManager.tempCurrentLevel = 5;
        }
        else
            if (VTLabsB)
        {
            SavingManager.tempVTL_SurvivalUnlocked = true;
            SavingManager.tempLogNumber = 4;
            camfade.CallLoadLevel(("0. Cutscenes").ToString());
            SavingManager.tempCurrentLevel = 6;
        }
        else
            if (VTCentralServersA)
        {
            camfade.CallLoadLevel(("4. VT_CentralServers_B").ToString());
            SavingManager.tempCurrentLevel = 7;
        }
        else
            if (VTCentralServersB)
        {
            SavingManager.tempVTCS_SurvivalUnlocked = true;
            SavingManager.tempLogNumber = 5;
            camfade.CallLoadLevel(("0. Cutscenes").ToString());
            SavingManager.tempCurrentLevel = 8;
        }
        else
            if (VTRooftops)
        {
            // The rooftops stage ends the same way as the B stages, with log number 6 and level
            // index 9.
            SavingManager.tempVTR_SurvivalUnlocked = true;
            SavingManager.tempLogNumber = 6;
            camfade.CallLoadLevel(("0. Cutscenes").ToString());
            SavingManager.tempCurrentLevel = 9;
        }
        // Set for every scene that reaches this point, including survival scenes where no branch
        // above matched.
        CameraFader.loadNextLevel = true;
        if (VTCellsA || VTCellsB || VTLabsA || VTLabsB || VTCentralServersA || VTCentralServersB || VTRooftops)
        {
            // Zeroing tempWaveNumber before the save means that both the value kept in memory and
            // the one handed to SaveLevel are 0, not the stage's final wave, so the next story
            // Start reads 0.
            SavingManager.tempWaveNumber = 0;
            savingManager.SaveLevel();
            savingManager.SavePlayerSkills();
        }
    }
}
