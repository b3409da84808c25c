/*
 * Checks the wave cycle of story and survival stages, the HUD's kill messages, the low-health
 * overlay and the survival results screen. Stage builds a WaveManager with one spawner per enemy
 * type and wires each spawner by reflection into the manager's field named after that type. The
 * tests then run game time, kill the spawned Mercenaries with KillMercenaries and check the wave
 * counters, the saved PlayerPrefs and the scene requested through Host.Levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : Game
{
    /// <summary>
    /// Each name is used as a spawner's EnemyName, as a prefab name and as a WaveManager field
    /// name.
    /// </summary>
    static readonly string[] Types = { "Mercenary", "Sharpshooter", "ExplosivesTechnician", "Commander", "Elementalist", "MechSpider", "Assassin" };

    /// <summary>A stage: the common objects, the HUD, the wave manager and its seven spawners,
    /// each with a quota for every wave; only the Mercenaries' spawner is active.</summary>
    static WaveManager Stage(System.Action<WaveManager> flags, int totalWaves, bool survival, int mercenaryQuota)
    {
        Scene.Common();
        Scene.Hud();
        GameObject managerObject = new GameObject("WaveManager");
        WaveManager manager = managerObject.AddComponent<WaveManager>();
        // The callback sets the map flag, before TotalWaves and the spawners are assigned.
        flags(manager);
        manager.TotalWaves = totalWaves;
        Transform spot = Scene.Object("SpawnSpot", new Vector3(0, 0, 20)).transform;
        foreach (string type in Types)
        {
            EnemiesSpawner spawner = new GameObject(type + "Spawner").AddComponent<EnemiesSpawner>();
            spawner.EnemyName = type;
            spawner.Enemy = Enemies.Prefab(type);
            spawner.SpawnSpot = new[] { spot };
            spawner.Active = type == "Mercenary";
            spawner.SurvivalMode = survival;
            // Survival spawners start at wave 9 and story spawners at 0; the survival test starts
            // its runs at wave 9 or 99.
            spawner.SpawnAtWave = survival ? 9 : 0;
            // 100 entries cover wave indices 0 to 99, so wave 99 still finds a quota; inactive
            // spawners get 0.
            spawner.MaxSpawnPerWave = new int[100];
            for (int i = 0; i < 100; i++) spawner.MaxSpawnPerWave[i] = spawner.Active ? mercenaryQuota : 0;
            // GetField finds only a public field with this exact name; a missing field gives null,
            // and SetValue then throws, failing the setup.
            typeof(WaveManager).GetField(type).SetValue(manager, spawner.gameObject);
        }
        return manager;
    }

    /// <summary>
    /// Finds Mercenaries by the "Mercenary" tag their prefab carries.
    /// </summary>
    static GameObject[] Mercenaries() { return GameObject.FindGameObjectsWithTag("Mercenary"); }

    static void KillMercenaries()
    {
        // Deals 1000 damage to each Mercenary, then allows 0.1 s for the deaths and the wave count
        // to register.
        foreach (GameObject mercenary in Mercenaries()) mercenary.GetComponent<EnemyHealth>().DamageEnemy(1000);
        Run(0.1f);
    }

    [Fact]
    public void AStoryStageSpawnsItsWavesSavesEachAndUnlocksItsSurvivalMapAtTheEnd()
    {
        WaveManager manager = Stage(m => m.VTCellsB = true, 1, false, 2);
        // No Mercenary should exist at 12 s, and two should stand at the spawn spot by 13.5 s.
        Run(12);
        Assert.Empty(Mercenaries());
        Run(1.5f);
        Assert.Equal(2, Mercenaries().Length);
        Assert.Equal(new Vector3(0, 0, 20), Mercenaries()[0].transform.position);
        KillMercenaries();
        // Clearing the first wave gives CurrentWave 1, saved under WaveNumber together with the
        // Synthetics balance.
        Assert.Equal(1, WaveManager.CurrentWave);
        Assert.Equal(1, PlayerPrefs.GetInt("WaveNumber"));
        Assert.Equal(HUD.Synthetics, PlayerPrefs.GetInt("Synthetics"));
        // The second wave spawns within 14 s. With TotalWaves 1, clearing it ends the stage: the
        // store prompt flag is set, then the cutscenes load, survival is unlocked, LogNumber
        // becomes 3, CurrentLevel 4 and WaveNumber resets to 0.
        Run(14);
        Assert.Equal(2, Mercenaries().Length);
        KillMercenaries();
        Assert.Equal(2, WaveManager.CurrentWave);
        Assert.True(StoreController.ControllerOn);
        RunUntil(() => Host.Levels.Count > 0, 15);
        Assert.Equal(new[] { "0. Cutscenes" }, Host.Levels);
        Assert.True(PlayerPrefsX.GetBool("VTC_SurvivalUnlocked"));
        Assert.Equal(3, PlayerPrefs.GetInt("LogNumber"));
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("WaveNumber"));
    }

    [Fact]
    public void ASurvivalRunRampsUpSwapsOnceToItsBSceneAtWaveTenAndEndsAtWave99()
    {
        // CurrentWave is set before Stage so the run starts at wave 9; EIT, checked to 3 decimals,
        // should read 10 there and 9.8 after wave 10.
        WaveManager.CurrentWave = 9;
        Stage(m => m.VTCellsASurvival = true, 99, true, 0);
        Run(0.1f);
        Assert.Equal(9, SurvivalStats.waveNumber);
        Assert.Equal(10, WaveManager.EIT, 3);
        // Waits up to 60 s for AllSpawned to reach 4 before killing.
        RunUntil(() => WaveManager.AllSpawned == 4, 60);
        Run(0.1f);
        KillMercenaries();
        Assert.Equal(10, WaveManager.CurrentWave);
        Assert.Equal(10, SurvivalStats.waveNumber);
        Assert.Equal(9.8f, WaveManager.EIT, 3);
        // Reaching wave 10 should request the B survival scene, and only that scene.
        RunUntil(() => Host.Levels.Count > 0, 15);
        Run(0.1f);
        Assert.Equal(new[] { "2. VT_Cells_B_Survival" }, Host.Levels);

        // A fresh run at wave 99 on the B map; with a player present, its health should be 0
        // within 0.1 s.
        NewRun();
        WaveManager.CurrentWave = 99;
        Stage(m => m.VTCellsBSurvival = true, 99, true, 0);
        Scene.Player(Vector3.zero);
        Run(0.1f);
        Assert.Equal(0, PlayerHealth.currentHealth);
    }

    [Fact]
    public void TheHudShowsTheWaveSyntheticsAHeadShotKillAndAMultiKill()
    {
        Scene.Common();
        HUD hud = Scene.Hud();
        GameObject shot = Scene.Projectile("Bullet");
        Bullet bullet = Scene.Fill(shot.AddComponent<Bullet>());
        // Each bullet deals 100 damage credited to IonPistol.
        bullet.damage = 100;
        bullet.deathBy = "IonPistol";
        for (int i = 0; i < 3; i++)
        {
            // Three Mercenaries at x -3, 0 and 3 on z 10, each given 0.1 s.
            Object.Instantiate(Enemies.Prefab("Mercenary"), new Vector3(i * 3 - 3, 0, 10), Quaternion.identity);
            Run(0.1f);
        }
        int before = HUD.Synthetics;
        // Two bullets start at z 8 and height 1.7 in front of the first enemy, and only the second
        // gets a velocity of 20 along z; the result should be a +15 head shot message and balance.
        Object.Instantiate(shot.transform, new Vector3(-3, 1.7f, 8), Quaternion.identity);
        ((Transform)Object.Instantiate(shot.transform, new Vector3(-3, 1.7f, 8), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, 20);
        Run(0.3f);
        Assert.Equal("[Wave: 0]", hud.waveText.text);
        Assert.Equal("[Head Shot Kill! + 15]", hud.deathTypeText.text);
        Assert.Equal(before + 15, HUD.Synthetics);
        Assert.Equal("[Synthetics: " + HUD.Synthetics + "]", hud.syntheticsText.text);
        // The other two enemies are shot one at a time. The third kill should show the x3 multi
        // kill worth 10, for a total of before + 45 + 5 + 10.
        for (int i = 1; i < 3; i++)
        {
            ((Transform)Object.Instantiate(shot.transform, new Vector3(i * 3 - 3, 1.7f, 8), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, 20);
            Run(0.3f);
        }
        Assert.Equal("[Multi Kill x3 Kills! + 10]", hud.multiKillText.text);
        Assert.Equal(before + 45 + 5 + 10, HUD.Synthetics);
        Assert.Equal(3, SurvivalStats.totalKillsByHeadshot);
    }

    [Fact]
    public void TheLowHealthOverlayFollowsTheHealth()
    {
        Scene.Common();
        GameObject player = Scene.Player(Vector3.zero);
        GameObject overlay = new GameObject("LowHealth");
        GUITexture texture = overlay.AddComponent<GUITexture>();
        overlay.AddComponent<LowHealthEffect>();
        Run(0.5f);
        Assert.False(texture.enabled);
        // After 460 damage the overlay should be enabled within 0.1 s with alpha 14/32 (checked to
        // 2 decimals), then settle between 0.2 and 0.3 after 4 s.
        player.GetComponent<PlayerHealth>().DamagePlayer(460);
        Run(0.1f);
        Assert.True(texture.enabled);
        Assert.Equal(14f / 32, texture.color.a, 2);
        Run(4);
        Assert.InRange(texture.color.a, 0.2f, 0.3f);
    }

    [Fact]
    public void TheSurvivalResultsShowTheRunAddTheHighScoreAndReplayOrQuit()
    {
        // Two passes over the same setup, each starting with NewRun: the first clicks ReplayMap
        // and the second QuitToMenu.
        for (int run = 0; run < 2; run++)
        {
            NewRun();
            SavingManager.survivalDifficulty = "Hard";
            SurvivalStats.waveNumber = 12;
            SurvivalStats.hours = 1;
            SurvivalStats.seconds = 30;
            WaveManager.EIT = 7.6f;
            Scene.Common();
            Scene.Buttons("ReplayMap", "QuitToMenu");
            SurvivalStats stats = Scene.Fill(new GameObject("Results").AddComponent<SurvivalStats>());
            stats.showStats = true;
            stats.VTCells = true;
            Run(0.1f);
            Assert.Equal("[You Survived 12 Waves]", stats.waveNumberText.text);
            // The time text begins with a space: 1 hour, 0 minutes and 30 seconds.
            Assert.Equal(" 1 Hour 0 Minutes 30 Seconds]", stats.totalTimeText.text);
            // Twelve waves on Hard should be recorded under the 0HighestWave keys.
            Assert.Equal(12, PlayerPrefs.GetInt("0HighestWave"));
            Assert.Equal("Hard", PlayerPrefs.GetString("0HighestWaveDifficulty"));
            Run(3.5f);
            // DualShot is set just before the click, so the last check shows whether the click
            // cleared it (replay) or kept it (quit).
            StoreManager.DualShot = true;
            Shoot(run == 0 ? "ReplayMap" : "QuitToMenu");
            Assert.False(stats.Stats.activeSelf);
            // Both buttons should reset waveNumber to 0 and EIT to 10, then load the survival map
            // again or the main menu.
            Assert.Equal(0, SurvivalStats.waveNumber);
            Assert.Equal(10, WaveManager.EIT);
            RunUntil(() => Host.Levels.Count > 0, 10);
            Assert.Equal(run == 0 ? "2. VT_Cells_A_Survival" : "0. Main_Menu", Host.Levels.Single());
            Assert.Equal(run == 1, StoreManager.DualShot);
        }
    }
}
