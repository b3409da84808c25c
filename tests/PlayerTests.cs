/*
 * xUnit tests of the player's movement, weapons, skills and health, on flat ground with a main
 * camera and the mouse centred. The constructor builds that stage for each test and runs 0.1 s so
 * everything has started. Input comes from Host.SetAxis, Press and Release. Results are read from
 * static state in PlayerSkills, PlayerGun, PlayerAnimation, PlayerHealth and SurvivalStats.
 * Landmine builds mine templates and Bullets counts the player's live bullets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
    GameObject player;

    public PlayerTests()
    {
        Scene.Ground();
        Scene.MainCamera();
        player = Scene.Player(Vector3.zero);
        // Centring the mouse fixes the aim before the first frame.
        Host.MoveMouse(Screen.width / 2, Screen.height / 2);
        Run(0.1f);
    }

    [Fact]
    public void MovesFromTheAxesAndADashCostsCatalyst()
    {
        // Full right axis for 1 s moves about 6 units. A single dash spends 7 to 8 of 100 catalyst
        // and adds further distance within 0.04 s.
        Host.SetAxis("Horizontal", 1);
        Run(1);
        Assert.InRange(player.transform.position.x, 5.5f, 6.5f);
        Assert.Equal(100, PlayerSkills.catalyst);
        Host.Press("Dash");
        Run(0.04f);
        Assert.InRange(PlayerSkills.catalyst, 92, 93);
        Assert.InRange(player.transform.position.x, 6.5f, 8f);
    }

    [Fact]
    public void AimedShotsSpawnBulletsOnceTheAimIsHeldAndStopAfterTheShootClip()
    {
        Host.Press("Aim");
        Host.Press("Shoot");
        // With aim and shoot held, no bullet spawns in the first 0.2 s. By 0.7 s shooting is
        // allowed and bullets exist, and 1 s after release shooting has stopped.
        Run(0.2f);
        Assert.True(PlayerGun.isAiming);
        Assert.False(PlayerAnimation.canShoot);
        Assert.Empty(Bullets());
        Run(0.5f);
        Assert.True(PlayerAnimation.canShoot);
        Assert.True(PlayerGun.isShooting);
        Assert.NotEmpty(Bullets());
        Host.Release("Shoot");
        Run(1);
        Assert.False(PlayerGun.isShooting);
    }

    [Fact]
    public void ACastHoldsTheAnimationBusyUntilItsClipEnds()
    {
        // Shoot is pressed here without Aim. It casts AtomSmash, spends 19 to 20 catalyst, and
        // keeps the animation busy for under 1.1 s.
        Host.Press("Shoot");
        Run(0.1f);
        Assert.True(RadialSkill.AtomSmash);
        Assert.True(PlayerAnimation.animationBusy);
        Assert.InRange(PlayerSkills.catalyst, 80, 81);
        Run(1);
        Assert.False(PlayerAnimation.animationBusy);
    }

    [Fact]
    public void ASharpshooterWithinFourUnitsPushesThePlayerBackAndHurtsIt()
    {
        Enemies.Sharpshooter(new Vector3(0, 0, 3));
        Scene.Object("Checkpoint", new Vector3(0, 0, 3), "Checkpoint");
        // Steps of 0.02 s, for at most 6 s, stop at the first change from 500 health, so the
        // single hit can be measured as exactly 20.
        for (int i = 0; i < 300 && PlayerHealth.currentHealth == 500; i++) Run(0.02f);
        Assert.Equal(480, PlayerHealth.currentHealth);
        Run(0.3f);
        Assert.True(Vector3.Distance(player.transform.position, Vector3.zero) > 3);
    }

    [Fact]
    public void AHitShakesTheCameraAndItComesBackToRest()
    {
        GameObject shot = Scene.Projectile("EnemyBullet");
        Scene.Fill(shot.AddComponent<Bullet>()).hurtPlayer = true;
        Transform camera = Camera.main.transform;
        Vector3 rest = camera.localPosition;
        ((Transform)Object.Instantiate(shot.transform, new Vector3(0, 1, 5), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, -20);
        // Stops on the hit. One step later the camera is off its rest position, and it is back
        // exactly after 0.5 s.
        for (int i = 0; i < 50 && PlayerHealth.currentHealth == 500; i++) Run(0.02f);
        Assert.Equal(490, PlayerHealth.currentHealth);
        Run(0.02f);
        Assert.NotEqual(rest, camera.localPosition);
        Run(0.5f);
        Assert.Equal(rest, camera.localPosition);
    }

    [Fact]
    public void WalkingIntoALooseBodyPushesIt()
    {
        // With gravity off, only the player's push can move the crate.
        GameObject crate = Scene.Object("Crate", new Vector3(1.5f, 1, 0));
        Scene.Box(crate, new Vector3(1, 1, 1));
        crate.AddComponent<Rigidbody>().useGravity = false;
        Host.SetAxis("Horizontal", 1);
        Run(0.5f);
        Assert.True(crate.transform.position.x > 2);
    }

    [Fact]
    public void ShotsCostBatteryAndFireOneTwoOrThreeBulletsAsBoughtButNoneOnAnEmptyBattery()
    {
        Host.Press("Aim");
        Run(0.6f);
        int[] bullets = new int[3];
        for (int upgrade = 0; upgrade < 3; upgrade++)
        {
            // Upgrades 0, 1 and 2 fire one, two and three bullets per shot. Each shot costs 3.5 to
            // 4 battery, and about a second of holding fires four shots, so the totals are 4, 8
            // and 12.
            StoreManager.DualShot = upgrade > 0;
            StoreManager.TriShot = upgrade > 1;
            PlayerGun.battery = 100;
            SurvivalStats.totalBulletsShot = 0;
            Host.Press("Shoot");
            Run(0.04f);
            Assert.InRange(PlayerGun.battery, 96, 96.5f);
            bullets[upgrade] = SurvivalStats.totalBulletsShot;
            Run(0.96f);
            Host.Release("Shoot");
            Run(0.04f);
            Assert.Equal(4 * (upgrade + 1), SurvivalStats.totalBulletsShot);
        }
        Assert.Equal(new[] { 1, 2, 3 }, bullets);
        // With an empty battery nothing more is counted for 0.7 s, but more bullets are counted
        // within the next 0.3 s.
        PlayerGun.battery = 0;
        Host.Press("Shoot");
        Run(0.7f);
        Assert.Equal(12, SurvivalStats.totalBulletsShot);
        Run(0.3f);
        Assert.True(SurvivalStats.totalBulletsShot > 12);
    }

    [Fact]
    public void ABulletInTheNeckDoesDoubleDamageAndInTheBodySingle()
    {
        EnemyHealth enemy = ((Transform)Object.Instantiate(Enemies.Prefab("Mercenary"), new Vector3(0, 0, 10), Quaternion.identity)).GetComponent<EnemyHealth>();
        GameObject shot = Scene.Projectile("Bullet");
        Scene.Fill(shot.AddComponent<Bullet>());
        Run(0.1f);
        // One hit at neck height 1.7 and one at body height 1 take double and single damage of the
        // filled bullet. Together they leave the enemy at 70.
        foreach (float height in new[] { 1.7f, 1f })
        {
            ((Transform)Object.Instantiate(shot.transform, new Vector3(0, height, 8), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, 20);
            Run(0.3f);
        }
        Assert.Equal(70, enemy.currentHealth);
    }

    /// <summary>A landmine as the gun fires it: a body with a trigger, falling until it lands.</summary>
    static GameObject Landmine()
    {
        GameObject mine = Scene.Projectile("Landmine");
        mine.rigidbody.useGravity = true;
        LandmineBullet landmine = Scene.Fill(mine.AddComponent<LandmineBullet>());
        // The blast template is a bare object named MineBlast, so blasts are counted as
        // MineBlast(Clone).
        landmine.Explosion = Host.Prefab(new GameObject("MineBlast"));
        return mine;
    }

    [Fact]
    public void ALandmineExplodesOnceOnAnEnemyThatComesNearOrThatItHits()
    {
        Transform mine = (Transform)Object.Instantiate(Landmine().transform, new Vector3(5, 0.3f, 0), Quaternion.identity);
        // After 0.5 s the mine has landed and turned kinematic. An enemy at z 8 sets nothing off;
        // moved to z 2, it triggers exactly one blast and the mine is destroyed.
        Run(0.5f);
        Assert.True(mine.rigidbody.isKinematic);
        Transform enemy = (Transform)Object.Instantiate(Enemies.Prefab("Mercenary"), new Vector3(5, 0, 8), Quaternion.identity);
        Run(0.5f);
        Assert.Equal(0, Host.Objects.Count(g => g.name == "MineBlast(Clone)"));
        enemy.position = new Vector3(5, 0, 2);
        Run(0.1f);
        Assert.True(mine == null);
        Assert.Equal(1, Host.Objects.Count(g => g.name == "MineBlast(Clone)"));

        // A second mine, fired flat toward the enemy at z 2, explodes on contact, making two
        // blasts in total.
        Transform flying = (Transform)Object.Instantiate(Landmine().transform, new Vector3(5, 1, -2), Quaternion.identity);
        flying.rigidbody.useGravity = false;
        flying.rigidbody.velocity = new Vector3(0, 0, 20);
        Run(0.5f);
        Assert.Equal(2, Host.Objects.Count(g => g.name == "MineBlast(Clone)"));
    }

    [Fact]
    public void ThePlayerStartsFullForItsConstitutionRegeneratesTwoSecondsAfterAHitAndDiesIntoTheGameOver()
    {
        // The prefs are saved before NewRun so the rebuilt player loads them. Constitution 2
        // raises full health from 500 to 625.
        PlayerPrefsX.SetBool("DualShot", false);
        PlayerPrefs.SetInt("Constitution", 2);
        NewRun();
        Scene.Ground();
        Scene.MainCamera();
        player = Scene.Player(Vector3.zero);
        // As a story stage's WaveManager does on Awake, before any Start.
        Scene.Object("SavingManager", Vector3.zero, "SavingManager").AddComponent<SavingManager>().LoadPlayerSkills();
        Run(0.1f);
        Assert.Equal(625, PlayerHealth.currentHealth);
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        // 525 damage leaves 100, and nothing is regained for 1.9 s. The next second regains 10 to
        // 20. Then 200 damage drives health to 0, shown as 0.0%, and game over follows between 3.5
        // and 4.5 s.
        health.DamagePlayer(525);
        Run(1.9f);
        Assert.Equal(100, PlayerHealth.currentHealth);
        Run(1);
        Assert.InRange(PlayerHealth.currentHealth, 110, 120);
        health.DamagePlayer(200);
        Run(0.1f);
        Assert.Equal(0, PlayerHealth.currentHealth);
        Assert.Equal("[0.0%]", health.healthText.text);
        Run(3.5f);
        Assert.False(GameOverMenu.isGameOver);
        Run(1);
        Assert.True(GameOverMenu.isGameOver);
    }

    static GameObject[] Bullets()
    {
        // The player's gun spawns lowercase bullet clones, so these never match the Bullet
        // templates built by other tests.
        return Host.Objects.Where(g => g.name == "bullet(Clone)").ToArray();
    }
}
