/*
 * xUnit tests that build a small stage through the Scene helpers, spawn enemies, step simulated
 * time with Run and RunUntil, then check what is left: which objects remain, what the HUD shows
 * and which kill counters in SurvivalStats rose. xUnit creates a new instance for each test, so
 * the constructor lays down the common objects, the HUD, the ground and the player at the origin
 * before every test. Two tests call NewRun partway and rebuild the stage themselves. Shot builds
 * one bullet template and Fire clones it with a position and velocity, so a single template can be
 * fired many times.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The enemies on a stage with the player at the origin and the HUD.</summary>
public class EnemyTests : Game
{
    /// <summary>
    /// Kept so tests can read the death-type text the HUD shows after a kill.
    /// </summary>
    HUD hud;

    public EnemyTests()
    {
        Scene.Common();
        hud = Scene.Hud();
        Scene.Ground();
        // With the player at the origin and enemies placed along +z, an enemy's distance from the
        // player is simply its z value.
        Scene.Player(Vector3.zero);
    }

    /// <summary>
    /// Builds a projectile template with a Bullet doing 50 damage, credited to IonPistol. The
    /// template itself is never fired; only clones made by Fire are.
    /// </summary>
    static GameObject Shot()
    {
        GameObject shot = Scene.Projectile("Bullet");
        Bullet bullet = Scene.Fill(shot.AddComponent<Bullet>());
        bullet.deathBy = "IonPistol";
        bullet.damage = 50;
        return shot;
    }

    /// <summary>
    /// The cast is needed because Object.Instantiate returns Object. Only the clone's rigidbody
    /// velocity is set, so the clone keeps the template's damage and deathBy.
    /// </summary>
    static void Fire(GameObject shot, Vector3 from, Vector3 velocity)
    {
        ((Transform)Object.Instantiate(shot.transform, from, Quaternion.identity)).rigidbody.velocity = velocity;
    }

    /// <summary>
    /// Unity appends (Clone) to instantiated copies, so callers pass names such as Ragdoll(Clone)
    /// to count spawned objects by exact name.
    /// </summary>
    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

    static Transform Spawn(string type, Vector3 at)
    {
        // Clones the prefab for the given enemy type, unrotated.
        return (Transform)Object.Instantiate(Enemies.Prefab(type), at, Quaternion.identity);
    }

    [Fact]
    public void ABulletKillsAnEnemyWhichLeavesItsRagdollPaysTheHudAndCountsTheKill()
    {
        Transform enemy = Spawn("Mercenary", new Vector3(0, 0, 10));
        GameObject shot = Shot();
        // The short run lets the enemy start before any shot arrives. The synthetics balance is
        // read afterwards, so only the kill's reward is measured.
        Run(0.1f);
        int synthetics = HUD.Synthetics;
        // Each bullet starts at z 8 moving 20 per second, so it reaches the enemy at z 10 in about
        // 0.1 s, well inside each 0.3 s run. The test expects two hits to kill.
        for (int i = 0; i < 2; i++)
        {
            Fire(shot, new Vector3(0, 1, 8), new Vector3(0, 0, 20));
            Run(0.3f);
        }
        // Unity's overloaded equality makes a destroyed object compare equal to null, which is how
        // these tests detect a death.
        Assert.True(enemy == null);
        Assert.Equal(1, Count("Ragdoll(Clone)"));
        Assert.Equal(synthetics + 10, HUD.Synthetics);
        Assert.Equal("[Clean Kill! + 10]", hud.deathTypeText.text);
        Assert.Equal(1, SurvivalStats.totalKilled);
        Assert.Equal(1, SurvivalStats.totalKillsByBullets);
    }

    [Fact]
    public void ABurningEnemyDiesByFire()
    {
        EnemyHealth enemy = Spawn("Mercenary", new Vector3(0, 0, 10)).GetComponent<EnemyHealth>();
        Run(0.1f);
        // 80 damage alone leaves the enemy alive, and fire finishes it. It is still burning after
        // 1.5 s, gone by 2.5 s, and the kill is counted as fiery.
        enemy.DamageEnemy(80);
        enemy.SetFire();
        Run(1.5f);
        // The null check must come first, because reading onFire on a destroyed enemy would fail.
        Assert.True(enemy != null && enemy.onFire);
        Run(1);
        Assert.True(enemy == null);
        Assert.Equal(1, SurvivalStats.totalKillsByFire);
        Assert.Equal("[Fiery Kill! + 10]", hud.deathTypeText.text);
    }

    [Fact]
    public void ATakenCoverOrCheckpointIsNotOfferedToAnotherEnemy()
    {
        GameObject cover = Scene.Object("Cover", new Vector3(5, 0, 5), "Cover");
        Scene.Box(cover, new Vector3(2, 2, 2), true);
        // EnemyCover's Tag names the tag the test watches. It disappears while the cover is taken
        // and comes back when the cover is left.
        cover.AddComponent<EnemyCover>().Tag = "Cover";
        Scene.Object("Checkpoint", new Vector3(0, 0, 20), "Checkpoint");
        Scene.Object("CheckpointMaster", new Vector3(0, 0, 22), "Checkpoint").AddComponent<EnemyCheckpointMaster>();
        Transform enemy = Spawn("Mercenary", new Vector3(5, 0, 5));
        Run(0.5f);
        // While the mercenary stands in the cover, no object carries the Cover tag. Moving the
        // mercenary 10 units away restores exactly one tagged cover.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Cover"));
        enemy.position = new Vector3(5, 0, 15);
        Run(0.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Cover"));
        // The sharpshooter spawns right beside the checkpoint at z 20. Within 5 s of claiming it,
        // only the master keeps the Checkpoint tag.
        Enemies.Sharpshooter(new Vector3(0, 0, 21));
        Run(5);
        Assert.Equal(new[] { "CheckpointMaster" }, GameObject.FindGameObjectsWithTag("Checkpoint").Select(g => g.name));
    }

    /// <summary>Runs until the soldier has reached its checkpoint, near (3, 0, z), the only one,
    /// and fired.</summary>
    static void ReachCheckpointAndFire(Component soldier, float z)
    {
        Scene.Object("Checkpoint", new Vector3(3, 0, z), "Checkpoint");
        // Waits up to 12 s for the first bullet clone to appear. The soldier must then be within 1
        // unit of the checkpoint.
        RunUntil(() => Count("Bullet(Clone)") > 0, 12);
        Assert.True(Vector3.Distance(soldier.transform.position, new Vector3(3, 0, z)) < 1);
        Assert.True(PlayerHealth.currentHealth <= 500);
    }

    [Fact]
    public void AMercenaryAndASharpshooterWalkToAFarCheckpointHoldItAndFireTheMercenaryUpClose()
    {
        MercenaryController mercenary = Enemies.Mercenary(new Vector3(3, 0, 45));
        // The mercenary walks from z 45 to the checkpoint at z 10. Two seconds later it is still
        // within 1 unit, holding the spot instead of closing in on the player.
        ReachCheckpointAndFire(mercenary, 10);
        Run(2);
        Assert.True(Vector3.Distance(mercenary.transform.position, new Vector3(3, 0, 10)) < 1);

        // After NewRun the stage is rebuilt as the constructor builds it. The sharpshooter's run
        // then starts at z 55, with its checkpoint at z 20.
        NewRun();
        Scene.Common();
        Scene.Hud();
        Scene.Ground();
        Scene.Player(Vector3.zero);
        ReachCheckpointAndFire(Enemies.Sharpshooter(new Vector3(3, 0, 55)), 20);
    }

    [Fact]
    public void TheTechniciansBombLandsAtThePlayerAndExplodesAndLobsHighOverAForceField()
    {
        ExplosivesTechnicianController technician = Enemies.Technician(new Vector3(3, 0, 45));
        Scene.Object("Checkpoint", new Vector3(3, 0, 12), "Checkpoint");
        // Against a clear line to the player, the first bomb climbs between 42 and 45 degrees.
        Assert.InRange(LaunchAngle(), 42, 45);
        Run(1.5f);
        Transform bomb = GameObject.Find("Bomb(Clone)").transform;
        // 1.5 s later the bomb lies within 2 units of the player. Once health drops below 500, the
        // bomb is gone and exactly one blast exists, and it has cost between 1 and 100 health.
        Assert.True(Vector3.Distance(bomb.position, Vector3.zero) < 2);
        RunUntil(() => PlayerHealth.currentHealth < 500, 6);
        Assert.True(bomb == null);
        Assert.Equal(1, Count("BombBlast(Clone)"));
        Assert.InRange(PlayerHealth.currentHealth, 400, 499);

        // A force field at z 3 lies between the technician and the player. The next bomb must
        // climb between 84 and 85 degrees, nearly straight up.
        Scene.Fill(Scene.Object("VexelForceField", new Vector3(0, 0, 3)).AddComponent<VexelForceField>());
        Assert.InRange(LaunchAngle(), 84, 85);
    }

    /// <summary>Waits for the next bomb thrown and measures, over its first frame of flight, how
    /// many degrees above the line to its target it rises.</summary>
    static float LaunchAngle()
    {
        // Bombs already in flight are captured first, so only a new throw is measured.
        GameObject[] thrown = Host.Objects.Where(g => g.name == "Bomb(Clone)").ToArray();
        GameObject next = null;
        // The assignment inside the lambda records the new bomb each time RunUntil polls. Waiting
        // is capped at 10 s.
        RunUntil(() => (next = Host.Objects.FirstOrDefault(g => g.name == "Bomb(Clone)" && !thrown.Contains(g))) != null, 10);
        Transform bomb = next.transform;
        Vector3 from = bomb.position;
        Run(0.02f);
        Vector3 moved = bomb.position - from;
        // Both axes are read after the step, from the bomb's own transform. The two dot products
        // give the displacement along up and along forward, and Atan2 turns them into degrees of
        // elevation. For example, moving 1 along forward and 1 along up gives atan2(1, 1) = 45
        // degrees.
        Vector3 up = bomb.up, forward = bomb.forward;
        return (float)(System.Math.Atan2(moved.x * up.x + moved.y * up.y + moved.z * up.z, moved.x * forward.x + moved.y * forward.y + moved.z * forward.z) * 180 / System.Math.PI);
    }

    [Fact]
    public void TheElementalistsShieldBreaksAt150Health()
    {
        ElementalistController elementalist = Enemies.Elementalist(new Vector3(3, 0, 45));
        EnemyHealth health = elementalist.GetComponent<EnemyHealth>();
        // Taking health as 300, 140 damage leaves 160 and the shield stays attached. Another 20
        // leaves 140, below 150, so the shield is detached and then destroyed within 3.5 s.
        health.totalHealth = 300;
        GameObject shield = new GameObject("Shield");
        Scene.Fill(shield.AddComponent<ElementalistShield>());
        // Host.Prefab turns the built shield into a template. The test then waits for a Shield
        // clone to appear parented to the elementalist.
        elementalist.Shield = Host.Prefab(shield).transform;
        Scene.Object("Checkpoint", new Vector3(3, 0, 12), "Checkpoint");
        RunUntil(() => Count("Shield(Clone)") > 0, 10);
        Transform placed = GameObject.Find("Shield(Clone)").transform;
        Assert.Same(elementalist.transform, placed.parent);
        health.DamageEnemy(140);
        Run(0.5f);
        Assert.Same(elementalist.transform, placed.parent);
        health.DamageEnemy(20);
        Run(0.1f);
        Assert.Null(placed.parent);
        Run(3.5f);
        Assert.True(placed == null);
    }

    [Fact]
    public void AMechSpiderRunsAtThePlayerShootingAndExplodesNearIt()
    {
        MechSpiderController spider = Enemies.MechSpider(new Vector3(0, 0, 15));
        // Both components are flagged MechSpider. The spider must be gone within 10 s, must have
        // fired at least one bullet, and its death must count as an explosives kill.
        spider.GetComponent<EnemyHealth>().MechSpider = true;
        spider.GetComponent<EnemyRagdoll>().MechSpider = true;
        RunUntil(() => spider == null, 10);
        Assert.True(spider == null);
        Assert.True(Count("Bullet(Clone)") > 0);
        Assert.Equal(1, SurvivalStats.totalKillsByExplosives);
    }

    [Fact]
    public void ThePrologueMercenaryFiresAtAPlayerInRangeAndDiesWhenShot()
    {
        MercenaryPrologueController mercenary = Enemies.MercenaryPrologue(new Vector3(0, 0, 20));
        // The mercenary at z 20 must start shooting within 3 s. Health is then reset to 300 and
        // must end between 300 and 320 while two shots kill it.
        RunUntil(() => mercenary.isShooting, 3);
        Assert.True(mercenary.isShooting);
        PlayerHealth.currentHealth = 300;
        GameObject shot = Shot();
        for (int i = 0; i < 2; i++)
        {
            // Shots start 2 units in front of the enemy, the same geometry as the first test.
            Fire(shot, new Vector3(0, 1, 18), new Vector3(0, 0, 20));
            Run(0.3f);
        }
        Assert.True(mercenary == null);
        Assert.Equal(1, Count("Ragdoll(Clone)"));
        Assert.InRange(PlayerHealth.currentHealth, 300, 320);
    }

    /// <summary>The MechBot as the player's skill places it: on layer 23 in its base, its
    /// animation on a child, its replacement a body whose pieces fly apart.</summary>
    static MechBotController MechBot(Vector3 position)
    {
        GameObject bot = Scene.Object("MechBot", position, null, 23);
        bot.AddComponent<AudioSource>();
        bot.AddComponent<NavMeshAgent>();
        // A kinematic rigidbody is not moved by physics forces.
        bot.AddComponent<Rigidbody>().isKinematic = true;
        Scene.Box(bot, new Vector3(1, 1, 1)).center = new Vector3(0, 0.5f, 0);
        MechBotController controller = bot.AddComponent<MechBotController>();
        // A 12-unit battery runs out within seconds of the bot killing its target.
        controller.totalBattery = 12;
        controller.Bullet = Shot().transform;
        // The dead body carries one kinematic Piece. The MechBot test expects that piece to remain
        // and no MechBotDead clone to be left.
        GameObject dead = new GameObject("MechBotDead");
        dead.AddComponent<Rigidbody>().isKinematic = true;
        Scene.Box(dead, new Vector3(1, 1, 1), true);
        MechBotReplacement replacement = dead.AddComponent<MechBotReplacement>();
        replacement.Pieces = new[] { Scene.Child(dead, "Piece", Vector3.zero).transform };
        replacement.Pieces[0].gameObject.AddComponent<Rigidbody>().isKinematic = true;
        Scene.Fill(replacement);
        // Host.Prefab makes the built body the template the controller clones when the bot dies.
        controller.deadReplacement = Host.Prefab(dead).transform;
        controller.GunBase = Scene.Child(bot, "GunBase", new Vector3(0, 1.2f, 0)).transform;
        // The muzzle sits 0.8 forward of a gun base raised 1.2, and bullets start there.
        controller.bulletLocation = Scene.Child(controller.GunBase.gameObject, "BulletLocation", new Vector3(0, 0, 0.8f)).transform;
        Scene.Fill(controller);
        GameObject model = Scene.Child(bot, "Model", Vector3.zero);
        model.AddComponent<Animation>();
        Scene.Fill(model.AddComponent<MechBotAnimation>());
        return controller;
    }

    [Fact]
    public void TheMechBotLeavesItsBaseFollowsShootsAnEnemyAndBreaksIntoPiecesWhenItsBatteryIsSpent()
    {
        GameObject home = Scene.Object("MechBotBase", new Vector3(10, 0, 0));
        home.AddComponent<AudioSource>();
        Animation doors = home.AddComponent<Animation>();
        Scene.Box(home, new Vector3(2, 2, 2), true);
        home.AddComponent<MechBotBaseAnimation>();
        MechBotController bot = MechBot(new Vector3(10, 0, 0));
        Transform enemy = Spawn("Mercenary", new Vector3(10, 0, 15));
        // Within 0.5 s the base doors are playing open. By 1.5 s the bot has moved more than 1
        // unit toward -x and the doors are closing.
        Run(0.5f);
        Assert.True(doors.IsPlaying("open"));
        Run(1);
        Assert.True(bot.transform.position.x < 9);
        Assert.True(doors.IsPlaying("close"));
        RunUntil(() => enemy == null, 5);
        Assert.True(enemy == null);
        // The bot must be destroyed within 3 s of the kill. The extra 0.1 s lets its replacement
        // leave the single piece behind.
        RunUntil(() => bot == null, 3);
        Assert.True(bot == null);
        Run(0.1f);
        Assert.Equal(1, Count("Piece"));
        Assert.Equal(0, Count("MechBotDead(Clone)"));
    }
}
