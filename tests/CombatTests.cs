/*
 * xUnit combat tests: each builds a small scene from the Scene, Enemies and Host helpers, drives
 * it with Run and posted button presses, then checks health, destruction, positions and AI flags.
 * Barrel makes an explosive barrel whose explosion is a prefab. Explosion finds the clone that the
 * barrel spawns, so a test can tell whether the barrel went off and where.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Game
{
    /// <summary>A VTC barrel at rest on the floor, its explosion an ExplosionDamage.</summary>
    static ExplosiveProp Barrel(Vector3 position)
    {
        // The explosion object is set up once and handed to Host.Prefab; the barrel's clone of it
        // is what Explosion looks for by its "(Clone)" name.
        GameObject explosion = new GameObject("BarrelExplosion");
        explosion.AddComponent<AudioSource>();
        Scene.Fill(explosion.AddComponent<ExplosionDamage>());
        // Layer 17 is the layer the thrown-barrel test selects with physicsObjectMask 1 << 17.
        GameObject barrel = Scene.Object("VTC_Barrel", position, "DynamicProp", 17);
        Scene.Box(barrel, new Vector3(1, 1, 1));
        barrel.AddComponent<Rigidbody>().useGravity = false;
        ExplosiveProp prop = barrel.AddComponent<ExplosiveProp>();
        prop.explosion = Host.Prefab(explosion);
        return prop;
    }

    static GameObject Explosion()
    {
        // Gives null until a barrel has spawned its explosion, since only the instantiated copy
        // carries the "(Clone)" suffix.
        return Host.Objects.FirstOrDefault(g => g.name == "BarrelExplosion(Clone)");
    }

    [Fact]
    public void BulletsAndAnExplosionTakeABarrelsHealthUntilItExplodes()
    {
        ExplosiveProp barrel = Barrel(new Vector3(0, 0.5f, 0));
        GameObject shot = Scene.Projectile("Bullet");
        Scene.Fill(shot.AddComponent<Bullet>());
        // Two bullets start at x -0.3 and 0.3, 3 units in front of the barrel, and fly at 30 units
        // per second, so both reach the 1-unit box well inside the 0.5 s run.
        for (int i = 0; i < 2; i++)
            ((Transform)Object.Instantiate(shot.transform, new Vector3(i * 0.6f - 0.3f, 0.5f, -3), Quaternion.identity)).rigidbody.velocity = new Vector3(0, 0, 30);
        Run(0.5f);
        Assert.Equal(30, barrel.health);
        Assert.Null(Explosion());
        // A second, separate explosion 2 units from the barrel supplies the damage that the two
        // bullets left over.
        GameObject blast = Scene.Object("Blast", new Vector3(0, 0.5f, 2));
        blast.AddComponent<AudioSource>();
        Scene.Fill(blast.AddComponent<ExplosionDamage>());
        Run(0.1f);
        // Uses the overloaded == so a destroyed barrel counts as null, which Assert.Null would not
        // see.
        Assert.True(barrel == null);
        Assert.NotNull(Explosion());
    }

    [Fact]
    public void AThrownBarrelExplodesWhereItLands()
    {
        Scene.Ground();
        Scene.MainCamera();
        GameObject player = Scene.Player(new Vector3(0, 0, -5));
        PlayerSkills skills = player.GetComponent<PlayerSkills>();
        skills.physicsObjectMask = 1 << 17;
        ExplosiveProp barrel = Barrel(new Vector3(0, 0.5f, 0));
        GravityPullObject pull = barrel.gameObject.AddComponent<GravityPullObject>();
        // Layer 0 only, so the pull skill's area is looked for on the default layer.
        pull.skillAreaMask = 1;
        // Aiming at x 6 is why the explosion is expected between x 4 and 8.
        skills.Target.position = new Vector3(6, 0, 0);
        Host.MoveMouse(Screen.width / 2, Screen.height / 2);
        Run(0.1f);
        // Switches to the gravity pull; holding Shoot then picks the barrel up, and after a
        // release a second press throws it, lifting it above y 1 within 0.2 s.
        Host.Press("SkillSwitcher");
        Run(0.1f);
        Assert.True(RadialSkill.GravityPull);
        Host.Press("Shoot");
        Run(0.3f);
        Assert.True(PlayerSkills.wasHoldingObject);
        Host.Release("Shoot");
        Run(0.1f);
        Host.Press("Shoot");
        Run(0.2f);
        Assert.True(barrel != null && barrel.transform.position.y > 1);
        Run(1);
        Assert.True(barrel == null);
        Assert.InRange(Explosion().transform.position.x, 4, 8);
    }

    [Fact]
    public void WhileAForceFieldStandsAMercenaryInSightStopsSeekingThePlayer()
    {
        Scene.Ground();
        Scene.MainCamera();
        Scene.Player(Vector3.zero);
        MercenaryController mercenary = Enemies.Mercenary(new Vector3(0, 0, 30));
        // A checkpoint at the mercenary's own spot, so any move it makes shows up as a change in
        // z.
        Scene.Object("Checkpoint", new Vector3(0, 0, 30), "Checkpoint");
        GameObject field = Scene.Object("VexelForceField", new Vector3(0, 0, 3));
        Scene.Fill(field.AddComponent<VexelForceField>());
        // After 6 s the field is up and the mercenary stays within half a unit of z 30 and aims; 5
        // s later the field is gone and it has closed in by more than 2 units.
        Run(6);
        Assert.True(ForceField.On);
        Assert.InRange(mercenary.transform.position.z, 29.5f, 30.5f);
        Assert.True(mercenary.isAiming);
        Run(5);
        Assert.True(field == null);
        Assert.False(ForceField.On);
        Assert.True(mercenary.transform.position.z < 28);
    }

    [Fact]
    public void AnElementalistsCastsPlayOnItsAnimationAndHoldItBusy()
    {
        Scene.Ground();
        Scene.MainCamera();
        Scene.Player(Vector3.zero);
        ElementalistController elementalist = Enemies.Elementalist(new Vector3(0, 0, 12));
        elementalist.GetComponent<EnemyHealth>().totalHealth = 300;
        Scene.Object("Checkpoint", new Vector3(0, 0, 12), "Checkpoint");
        ElementalistAnimation animation = elementalist.GetComponentInChildren(typeof(ElementalistAnimation)) as ElementalistAnimation;
        // Steps in 0.02 s slices, at most 250 of them (5 s), stopping as soon as the animation
        // turns busy.
        for (int i = 0; i < 250 && !animation.animationBusy; i++) Run(0.02f);
        Assert.True(animation.animation.IsPlaying("vexel"));
        for (int i = 0; i < 250 && !animation.animation.IsPlaying("ice") && !animation.animation.IsPlaying("fire"); i++) Run(0.02f);
        Assert.True(animation.animationBusy);
        Run(0.02f);
        // A speed of 0 while the cast plays shows the cast holds the agent still.
        Assert.Equal(0, elementalist.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void ASmokeGrenadeBlindsACommanderOnlyWhileItStandsInTheCloud()
    {
        // The commander stands 1 unit from the smoke: accuracy reads 2.5 inside the cloud and
        // drops to 0 once it is moved 20 units away.
        Transform commander = (Transform)Object.Instantiate(Enemies.Commander().transform, new Vector3(0, 1, 0), Quaternion.identity);
        GameObject smoke = Scene.Object("SmokeBullet", new Vector3(1, 0, 0));
        smoke.AddComponent<AudioSource>();
        Scene.Fill(smoke.AddComponent<SmokeBullet>());
        Run(0.1f);
        Assert.Equal(2.5f, commander.GetComponent<CommanderController>().Accuracy);
        commander.position = new Vector3(0, 1, 20);
        Run(0.02f);
        Assert.Equal(0, commander.GetComponent<CommanderController>().Accuracy);
    }
}
