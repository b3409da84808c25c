/*
 * Spawns batches of one enemy prefab at random spawn spots while the static WaveManager wave is in
 * range. MaxSpawnPerWave caps each wave's total and MaxOnScreen caps the count alive. Live enemies
 * are counted by the EnemyName tag, and each spawn increments WaveManager's shared counters.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemiesSpawner : MonoBehaviour
{
    public Transform Enemy;
    public Transform[] SpawnSpot;
    public string EnemyName;
    public int SpawnAtWave;
    public bool Active;
    public bool SurvivalMode;
    public int SpawnCount;
    public int MaxOnScreen;
    public int[] MaxSpawnPerWave;
    [NonSerialized]
    public float InbetweenTime;
    [NonSerialized]
    public float ExtraInbetweenTime;
    [NonSerialized]
    public bool EndWave;
    [NonSerialized]
    public int TotalSpawned;
    [NonSerialized]
    public float Timer;
    private int CurrentOnScreen;
    private GameObject[] Enemies;

    public EnemiesSpawner()
    {
        EnemyName = String.Empty;
        SpawnAtWave = 1;
        Active = true;
        SpawnCount = 2;
        MaxOnScreen = 4;
        ExtraInbetweenTime = 5f;
    }

    public virtual void Awake()
    {
        if (Active && SurvivalMode)
        {
            // Survival mode gives waves SpawnAtWave to 99 a cap of 4 plus the waves passed, halved
            // or divided by 1.5 for some types and truncated; with SpawnAtWave 1 an Elementalist
            // gets 2 and 2, a Sharpshooter 2 and 3. The array needs at least 100 entries.
            for (int i = 0; i < 100 - SpawnAtWave; i++)
            {
                MaxSpawnPerWave[i + SpawnAtWave] = i + 4;
                if (EnemyName == "Commander" || EnemyName == "Elementalist" || EnemyName == "Assassin") MaxSpawnPerWave[i + SpawnAtWave] = MaxSpawnPerWave[i + SpawnAtWave] / 2;
                if (EnemyName == "Sharpshooter" || EnemyName == "ExplosivesTechnician") MaxSpawnPerWave[i + SpawnAtWave] = (int)(MaxSpawnPerWave[i + SpawnAtWave] / 1.5f);
            }
        }
    }

    public virtual void Update()
    {
        if (Active)
        {
            Enemies = GameObject.FindGameObjectsWithTag(EnemyName);
            CurrentOnScreen = Enemies.Length;
            if (WaveManager.CurrentWave < MaxSpawnPerWave.Length && WaveManager.CurrentWave >= SpawnAtWave)
            {
                // Once this wave's cap is met, EndWave stays set; nothing here clears it.
                if (TotalSpawned >= MaxSpawnPerWave[WaveManager.CurrentWave] && !EndWave) EndWave = true;
                if (!EndWave)
                {
                    Timer += Time.deltaTime;
                    // The wait starts at 13 seconds (8 − 0 + 5) and drops by 0.25 per batch to a
                    // floor of 7. A batch spawns only if it fits whole, e.g. 2 alive + 2 ≤ 4.
                    if (Timer >= 8 - InbetweenTime + ExtraInbetweenTime && CurrentOnScreen + SpawnCount <= MaxOnScreen)
                    {
                        for (int i = 0; i < SpawnCount; i++)
                        {
                            int SpawnRandomizer = SpawnSpot.Length;
                            SpawnRandomizer = UnityEngine.Random.Range(0, SpawnRandomizer);
                            Transform SpawnPos = SpawnSpot[SpawnRandomizer];
                            Transform Spawned;
                            Spawned = (Transform)Instantiate(Enemy, SpawnPos.transform.position, transform.rotation);
                            TotalSpawned++;
                            WaveManager.AllSpawned++;
                            WaveManager.TotalOnScreen++;
                        }
                        if (InbetweenTime < 6) InbetweenTime += 0.25f;
                        Timer = 0;
                    }
                }
            }
        }
    }
}
