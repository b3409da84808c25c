/*
 * Checks each player skill, the radial menu that picks it and the stim pack by driving input on a
 * stage that is rebuilt for every test. The constructor builds the stage, points both skill masks
 * at the floor's layer and equips every skill prefab through Equip. Each test then buys a skill
 * through a StoreManager flag, picks its icon with Select, aims with Cast and runs game time
 * before it asserts on the enemy, the counters or the spawned clones. Select has to come before
 * Cast, because Cast fires whichever skill is current.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's weapons and skills on a stage: the player 2 units behind the main
/// camera, an enemy 5 units in front, the floor on layer 15 (where skills land), the radial
/// menu's icons in front of the camera.</summary>
public class SkillTests : Game
{
    /// <summary>
    /// The player sits at z -2; the stim pack test reads its PlayerHealth, its AudioSource and its
    /// RadialSkill.
    /// </summary>
    GameObject player;
    PlayerSkills skills;
    /// <summary>
    /// Cast aims at this Mercenary at z 5. Kill tests compare it with null, which works because
    /// Unity's == treats a destroyed object as null.
    /// </summary>
    EnemyHealth enemy;
    HUD hud;

    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor rebuilds the whole stage
    /// before every test.
    /// </summary>
    public SkillTests()
    {
        Scene.Common();
        hud = Scene.Hud();
        Scene.Ground().layer = 15;
        // Twelve icons named A to L; the tests pick skills by these letters, for example D for
        // Thermogenesis, F for Electrolysis and H for Glaciate.
        Scene.Buttons("A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L");
        player = Scene.Player(new Vector3(0, 0, -2));
        skills = player.GetComponent<PlayerSkills>();
        // 1 << 15 is the mask bit of layer 15, the floor's layer, so skill targeting finds the
        // floor; the electrolysis tests later move their own mask to layer 14.
        skills.skillAreaMask = skills.electrolysisAreaMask = 1 << 15;
        Equip(skills);
        // The prefab is instantiated as a Transform, hence the cast before GetComponent; its z of
        // 5 is the point Cast aims at.
        enemy = ((Transform)Object.Instantiate(Enemies.Prefab("Mercenary"), new Vector3(0, 0, 5), Quaternion.identity)).GetComponent<EnemyHealth>();
        // The aim target sits 1.2 above the enemy's feet.
        skills.Target.position = new Vector3(0, 1.2f, 5);
        // Lets 0.6 seconds of game time pass before any test body runs.
        Run(0.6f);
    }

    /// <summary>
    /// Gives every prefab an AudioSource. A positive trigger also adds a kinematic Rigidbody and a
    /// trigger box of that side, and Unity needs the Rigidbody to report contacts with the box; for
    /// example, InfernoPit gets a 3 by 3 by 3 box and the electrolysis ends get 0.6.
    /// </summary>
    static GameObject Prefab(string name, float trigger = 0)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<AudioSource>();
        if (trigger > 0)
        {
            go.AddComponent<Rigidbody>().isKinematic = true;
            Scene.Box(go, new Vector3(trigger, trigger, trigger), true);
        }
        return Host.Prefab(go);
    }

    /// <summary>A bolt: a root whose child draws the arc (Electrolysis), as GetTarget is sent to
    /// every child.</summary>
    static Transform Bolt()
    {
        GameObject bolt = Prefab("Bolt");
        GameObject arc = Scene.Child(bolt, "Arc", Vector3.zero);
        arc.AddComponent<LineRenderer>();
        Electrolysis electrolysis = Scene.Fill(arc.AddComponent<Electrolysis>());
        // The arc's only light object is one Light child.
        electrolysis.lightObjects = new[] { Scene.Child(arc, "Light", Vector3.zero).AddComponent<Light>().transform };
        return bolt.transform;
    }

    /// <summary>The skills' prefabs as the stages hold them.</summary>
    static void Equip(PlayerSkills skills)
    {
        GameObject fire = Prefab("ThermogenesisBlast");
        Scene.Fill(fire.AddComponent<Thermogenesis>());
        // The Thermogenesis blast carries an ExplosionDamage of radius 3 that credits its deaths
        // to Fire.
        ExplosionDamage blast = Scene.Fill(fire.AddComponent<ExplosionDamage>());
        blast.deathBy = "Fire";
        blast.explosionRadius = 3;
        skills.ThermogenesisPrefab = fire;
        // The pit and Siphon get 3-unit trigger boxes, so an enemy standing at the cast point is
        // inside them.
        skills.InfernoPitPrefab = Prefab("InfernoPit", 3);
        Scene.Fill(skills.InfernoPitPrefab.AddComponent<InfernoPit>()).deathBy = "Fire";
        skills.SiphonPrefab = Prefab("Siphon", 3);
        Scene.Fill(skills.SiphonPrefab.AddComponent<Siphon>());
        skills.GlaciatePrefab = Scene.Projectile("Glaciate");
        // Glaciate is a projectile whose Bullet credits deaths to Ice.
        Scene.Fill(skills.GlaciatePrefab.AddComponent<Bullet>()).deathBy = "Ice";
        skills.ElectrolysisPrefab = Bolt().gameObject;
        // The end prefab has a 0.6 trigger box and is reused below as the ElectrolysisPrefabEnd of
        // both AftershockEnd and ImperialCry.
        skills.ElectrolysisEnd = Prefab("ElectrolysisEnd", 0.6f).transform;
        Scene.Fill(skills.ElectrolysisEnd.gameObject.AddComponent<ElectrolysisEnd>());
        skills.electrolysisTrail = Prefab("Trail");
        Scene.Fill(skills.electrolysisTrail.AddComponent<ElectrolysisTrail>());
        skills.ElectrolysisLocation.gameObject.tag = "ElectrolysisLocation";
        skills.AftershockEnd = Prefab("AftershockEnd", 0.6f).transform;
        AftershockEnd aftershock = skills.AftershockEnd.gameObject.AddComponent<AftershockEnd>();
        // AftershockEnd gets a bolt of its own rather than the player's ElectrolysisPrefab.
        aftershock.ElectrolysisPrefab = Bolt();
        aftershock.ElectrolysisPrefabEnd = skills.ElectrolysisEnd;
        Scene.Fill(aftershock);
        // Reaction has no component; the Reaction test only counts its clones by name.
        skills.ReactionPrefab = Prefab("Reaction");
        skills.ImperialCryPrefab = Prefab("ImperialCry");
        ImperialCry cry = skills.ImperialCryPrefab.AddComponent<ImperialCry>();
        // A single bolt serves as both the cry's ElectrolysisPrefab and its
        // ImperialCryElectricity.
        cry.ElectrolysisPrefab = cry.ImperialCryElectricity = Bolt();
        cry.ElectrolysisPrefabEnd = skills.ElectrolysisEnd;
        Scene.Fill(cry);
        skills.VexelForceFieldPrefab1 = Prefab("VexelForceField");
        Scene.Fill(skills.VexelForceFieldPrefab1.AddComponent<VexelForceField>());
        // Placed 1 up and 1.5 forward of the player's origin; the AtomSmash test moves the enemy
        // to z -0.8, which is 1.2 ahead of the player at z -2.
        skills.AtomSmashLocation = Scene.Child(skills.gameObject, "AtomSmashLocation", new Vector3(0, 1, 1.5f)).transform;
    }

    /// <summary>Picks a radial menu icon with the menu held open.</summary>
    static void Select(string icon)
    {
        // Holds the swapper for 0.1 s so the menu is open when the icon is shot, then waits 0.6 s
        // after release before the caller goes on.
        Host.Press("SkillSwapper");
        Run(0.1f);
        Shoot(icon);
        Host.Release("SkillSwapper");
        Run(0.6f);
    }

    /// <summary>Casts the selected skill at the floor under the enemy, or at its body.</summary>
    static void Cast(float height = 0)
    {
        // Shoot takes screen coordinates, so the point over the enemy's spot is projected through
        // the camera first.
        Vector2 at = Scene.ScreenPoint(new Vector3(0, height, 5));
        Shoot(at.x, at.y);
    }

    /// <summary>
    /// Unity names instances "&lt;prefab name&gt;(Clone)", so counting "Reaction(Clone)" counts
    /// spawned copies and never the prefab itself.
    /// </summary>
    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

    [Fact]
    public void TheRadialMenuSelectsABoughtSkillOnlyAndSwapsBack()
    {
        // InfernoPit is not bought yet, so picking E should leave AtomSmash as the current skill.
        Select("E");
        Assert.True(RadialSkill.AtomSmash);
        StoreManager.Thermogenesis = true;
        Select("D");
        Assert.True(RadialSkill.Thermogenesis);
        Assert.False(RadialSkill.AtomSmash);
        // SkillSwitcher swaps to the previous skill. Releasing between presses lets the second
        // press register, and it swaps back to Thermogenesis.
        Host.Press("SkillSwitcher");
        Run(0.04f);
        Assert.True(RadialSkill.AtomSmash);
        Host.Release("SkillSwitcher");
        Run(0.04f);
        Host.Press("SkillSwitcher");
        Run(0.04f);
        Assert.True(RadialSkill.Thermogenesis);
    }

    [Fact]
    public void AStimPackHealsAndIsSpent()
    {
        // With one pack in stock, taking 300 damage and then pressing the button should leave
        // health at 450 (checked to precision 0).
        StoreManager.HealthStimPacks = 1;
        player.GetComponent<PlayerHealth>().DamagePlayer(300);
        Host.Press("HealthStimPack");
        Run(0.04f);
        Assert.Equal(450, PlayerHealth.currentHealth, 0);
        Assert.Equal(0, StoreManager.HealthStimPacks);
        // Release first so the next press counts as a new one; with no packs left, that press only
        // plays EmptyStimPackSound.
        Host.Release("HealthStimPack");
        Run(0.04f);
        Host.Press("HealthStimPack");
        Run(0.04f);
        Assert.Same(player.GetComponent<RadialSkill>().EmptyStimPackSound, player.GetComponent<AudioSource>().lastPlayed);
    }

    [Fact]
    public void ASmokeGrenadeLandsAtTheReticleAndBlindsTheEnemiesInIt()
    {
        // Removes the constructor's enemy and builds a Mercenary from a template placed 50 below
        // the stage. The copy stands at (2,0,17) next to a checkpoint, with the aim target 1.2
        // above it.
        Object.Destroy(enemy.gameObject);
        GameObject soldier = Host.Prefab(Enemies.Mercenary(new Vector3(0, -50, 0)).gameObject);
        MercenaryController mercenary = (MercenaryController)((Transform)Object.Instantiate(soldier.transform, new Vector3(2, 0, 17), Quaternion.identity)).GetComponent(typeof(MercenaryController));
        Scene.Object("Checkpoint", new Vector3(2, 0, 17), "Checkpoint");
        skills.Target.position = new Vector3(2, 1.2f, 17);
        PlayerGun gun = (PlayerGun)skills.GetComponentInChildren(typeof(PlayerGun));
        // Replaces the gun's smoke bullet with a projectile that has a 0.2 box,
        // CurveToTargetSmokeBullet and SmokeBullet.
        gun.smokeBullet = Scene.Projectile("Smoke").transform;
        Scene.Box(gun.smokeBullet.gameObject, new Vector3(0.2f, 0.2f, 0.2f));
        gun.smokeBullet.gameObject.AddComponent<CurveToTargetSmokeBullet>();
        Scene.Fill(gun.smokeBullet.gameObject.AddComponent<SmokeBullet>());
        StoreManager.SmokeShot = true;
        Select("J");
        Assert.True(RadialSkill.SmokeShot);
        // Aim is held 0.6 s before the shot; one shot should leave the battery between 80 and 81.
        Host.Press("Aim");
        Run(0.6f);
        Host.Press("Shoot");
        Run(0.04f);
        Host.Release("Shoot");
        Assert.InRange(PlayerGun.battery, 80, 81);
        // Waits up to 3 s for the smoke to start emitting. The bullet should then lie near the
        // target's z of 17, with the mercenary's Accuracy at 2.5.
        RunUntil(() => ((SmokeBullet)Object.FindObjectOfType(typeof(SmokeBullet))).smoke.emissionRate > 0, 3);
        Assert.InRange(((Component)Object.FindObjectOfType(typeof(SmokeBullet))).transform.position.z, 15, 19);
        Assert.Equal(2.5f, mercenary.Accuracy);
        Run(4);
        // After 4 s in the smoke the mercenary is not covering; once a Cover exists at z 40 it
        // should move past z 20 within 4 s.
        Assert.False(mercenary.isCovering);
        Scene.Object("Cover", new Vector3(2, 0, 40), "Cover");
        Run(4);
        Assert.True(mercenary.transform.position.z > 20);
    }

    [Fact]
    public void ThermogenesisBurnsTheEnemyOnce()
    {
        StoreManager.Thermogenesis = true;
        Select("D");
        Cast();
        Run(0.1f);
        Assert.True(enemy.onFire);
        Assert.True(enemy.currentHealth < 100);
        // Exactly one fire particle clone is expected, so the burn starts only once.
        Assert.Equal(1, Count("FireParticles(Clone)"));
        // After one cast the catalyst should lie between 75 and 77, with the cast animation still
        // busy.
        Assert.InRange(PlayerSkills.catalyst, 75, 77);
        Assert.True(PlayerAnimation.animationBusy);
    }

    [Fact]
    public void AnInfernoPitSetsFireAndBurnsWhatStandsInIt()
    {
        StoreManager.InfernoPit = true;
        Select("E");
        Cast();
        Run(1);
        Assert.True(enemy.onFire);
        // One second in the pit should leave health between 40 and 80.
        Assert.InRange(enemy.currentHealth, 40, 80);
    }

    [Fact]
    public void ElectrolysisShocksTheEnemyAndItsKillCountsAsElectrical()
    {
        StoreManager.Electrolysis = true;
        // Moves the electrolysis mask off the floor's layer 15; Cast(1) then aims at the enemy's
        // body instead of the floor.
        skills.electrolysisAreaMask = 1 << 14;
        // With 70 health, one shock should kill, and the HUD should show the +10 electrical bonus.
        enemy.currentHealth = 70;
        Select("F");
        Cast(1);
        Run(0.1f);
        Assert.True(enemy == null);
        Assert.Equal(1, SurvivalStats.totalKillsByElectricity);
        Assert.Equal("[Electrical Kill! + 10]", hud.deathTypeText.text);
    }

    [Fact]
    public void ArcsPickAmongAllTheirGlowTextures()
    {
        Transform bolt = skills.ElectrolysisPrefab.transform;
        Electrolysis arc = bolt.GetComponentInChildren(typeof(Electrolysis)) as Electrolysis;
        System.Collections.Generic.HashSet<Texture> used = new System.Collections.Generic.HashSet<Texture>();
        // Makes twelve clones, sends each GetTarget and runs 0.02 s for each. The HashSet keeps
        // each texture once, so the test passes only if every entry of glowTextures was seen.
        for (int i = 0; i < 12; i++)
        {
            Transform clone = (Transform)Object.Instantiate(bolt, Vector3.zero, Quaternion.identity);
            clone.BroadcastMessage("GetTarget", enemy.transform);
            Run(0.02f);
            used.Add(arc.lightningGlowObject.material.mainTexture);
        }
        Assert.Equal(arc.glowTextures.Length, used.Count);
    }

    [Fact]
    public void AftershockChainsTheArcToTheEnemiesAroundTheHit()
    {
        // A second Mercenary at (3,0,6), about 3 units from the first; the chain must electrocute
        // it too and leave it below 30 health.
        EnemyHealth second = ((Transform)Object.Instantiate(Enemies.Prefab("Mercenary"), new Vector3(3, 0, 6), Quaternion.identity)).GetComponent<EnemyHealth>();
        StoreManager.Electrolysis = StoreManager.Aftershock = true;
        skills.electrolysisAreaMask = 1 << 14;
        Select("F");
        Cast(1);
        Run(0.2f);
        Assert.True(enemy.isElectrocuted);
        Assert.True(second.isElectrocuted);
        Assert.True(second.currentHealth < 30);
    }

    [Fact]
    public void ReactionTakesThermogenesissPlaceOnceBought()
    {
        // With both skills bought, D casts Reaction: one Reaction clone and no ThermogenesisBlast
        // clone.
        StoreManager.Thermogenesis = StoreManager.Reaction = true;
        Select("D");
        Cast();
        Run(0.1f);
        Assert.Equal(1, Count("Reaction(Clone)"));
        Assert.Equal(0, Count("ThermogenesisBlast(Clone)"));
    }

    [Fact]
    public void GlaciateFreezesAndSiphonFreezesAndKills()
    {
        // H then I: Glaciate freezes and leaves 90 health, then Siphon kills, and the kill is
        // counted as an ice kill.
        StoreManager.Glaciate = StoreManager.Siphon = true;
        Select("H");
        Cast();
        Run(0.5f);
        Assert.True(enemy.isFreezing);
        Assert.Equal(90, enemy.currentHealth);
        Select("I");
        Cast();
        Run(0.5f);
        Assert.True(enemy == null);
        Assert.Equal(1, SurvivalStats.totalKillsByIce);
    }

    [Fact]
    public void ImperialCryArcsToTheEnemyAndShocksIt()
    {
        StoreManager.ImperialCry = true;
        Select("G");
        Cast();
        // Allows 0.4 s for the cry's arc to reach and shock the enemy.
        Run(0.4f);
        Assert.True(enemy.isElectrocuted);
        Assert.True(enemy.currentHealth < 30);
    }

    [Fact]
    public void VexelRaisesAForceFieldWhereItIsCast()
    {
        Select("C");
        Cast();
        Run(0.1f);
        Assert.True(ForceField.On);
        // Precision 1 rounds both values to one decimal, so the field's z must round to 5.0.
        Assert.Equal(5, ((Component)Object.FindObjectOfType(typeof(VexelForceField))).transform.position.z, 1);
    }

    [Fact]
    public void AtomSmashHitsTheEnemyInReach()
    {
        // There is no Select, so the cast fires AtomSmash, the skill current at start; the 0.1 s
        // run comes before the cast.
        enemy.transform.position = new Vector3(0, 0, -0.8f);
        Run(0.1f);
        Cast();
        Run(0.3f);
        Assert.True(enemy == null);
        Assert.Equal(1, SurvivalStats.totalKilled);
    }
}
