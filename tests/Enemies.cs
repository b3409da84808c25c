using UnityEngine;

/// <summary>The enemies as their prefabs hold them: the controller, EnemyHealth, a NavMeshAgent
/// and a sound source on the root, which is on layer 14, and the animation script on a child.</summary>
public static class Enemies
{
    /// <summary>The body's box up to 1.5 and the neck (C_Neck) above it, both on layer 14, and
    /// the ragdoll that takes the enemy's place when it dies.</summary>
    static GameObject Root(string name, Vector3 position) { return Root<EnemyHealth>(name, position); }

    static GameObject Root<H>(string name, Vector3 position) where H : EnemyHealth, new()
    {
        GameObject enemy = Scene.Object(name, position, name, 14);
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Rigidbody>().isKinematic = true;
        Scene.Box(enemy, new Vector3(1, 1.5f, 1)).center = new Vector3(0, 0.75f, 0);
        Scene.Box(Scene.Child(enemy, "C_Neck", new Vector3(0, 1.7f, 0), null, 14), new Vector3(0.3f, 0.3f, 0.3f));
        Scene.Child(enemy, "Chest", new Vector3(0, 1.2f, 0), "EnemyChest", 14);
        Scene.Fill(enemy.AddComponent<H>());
        EnemyRagdoll ragdoll = enemy.AddComponent<EnemyRagdoll>();
        ragdoll.ragdollDefault = ragdoll.ragdollFire = ragdoll.ragdollIce = ragdoll.ragdollElectricity = ragdoll.ragdollCSElectricity = Ragdoll();
        return enemy;
    }

    static Transform Ragdoll()
    {
        GameObject ragdoll = new GameObject("Ragdoll");
        ragdoll.AddComponent<Rigidbody>().useGravity = false;
        ragdoll.AddComponent<Ragdoll>();
        GameObject head = Scene.Child(ragdoll, "Head", new Vector3(0, 1.7f, 0));
        head.AddComponent<Rigidbody>().useGravity = false;
        head.AddComponent<AddForce>();
        return Host.Prefab(ragdoll).transform;
    }

    /// <summary>An enemy the spawners can clone: its prefab, tagged with its name.</summary>
    public static Transform Prefab(string name)
    {
        return Host.Prefab(Root(name, Vector3.zero)).transform;
    }

    static GameObject Model(GameObject enemy)
    {
        GameObject model = Scene.Child(enemy, "Model", Vector3.zero);
        model.AddComponent<Animation>();
        return model;
    }

    /// <summary>An enemy with its controller on the root and its animation script on a child.</summary>
    static C Soldier<C, A>(string name, Vector3 position) where C : MonoBehaviour, new() where A : MonoBehaviour, new()
    {
        GameObject enemy = Root(name, position);
        C controller = Scene.Fill(enemy.AddComponent<C>());
        Model(enemy).AddComponent<A>();
        return controller;
    }

    public static SharpshooterController Sharpshooter(Vector3 position) { return Soldier<SharpshooterController, SharpshooterAnimation>("Sharpshooter", position); }

    public static MercenaryController Mercenary(Vector3 position) { return Soldier<MercenaryController, MercenaryAnimation>("Mercenary", position); }

    public static MechSpiderController MechSpider(Vector3 position) { return Soldier<MechSpiderController, MechSpiderAnimation>("MechSpider", position); }

    /// <summary>The Technician with its bomb: a lob at the player (CurveToTarget) on a timer
    /// (TimedExplosives) whose explosion hurts the player.</summary>
    public static ExplosivesTechnicianController Technician(Vector3 position)
    {
        ExplosivesTechnicianController technician = Soldier<ExplosivesTechnicianController, ExplosivesTechnicianAnimation>("ExplosivesTechnician", position);
        GameObject bomb = new GameObject("Bomb");
        bomb.AddComponent<Rigidbody>().useGravity = false;
        Scene.Box(bomb, new Vector3(0.3f, 0.3f, 0.3f));
        Scene.Box(bomb, new Vector3(0.5f, 0.5f, 0.5f), true);
        bomb.AddComponent<CurveToTarget>().TargetPlayer = true;
        GameObject blast = new GameObject("BombBlast");
        blast.AddComponent<AudioSource>();
        Scene.Fill(blast.AddComponent<ExplosionDamage>()).hurtPlayer = true;
        Scene.Fill(bomb.AddComponent<TimedExplosives>()).Explosion = Host.Prefab(blast);
        technician.Explosive = technician.TimedExplosive = Host.Prefab(bomb).transform;
        technician.explosiveLocation = Scene.Child(technician.gameObject, "ExplosiveLocation", new Vector3(0, 2.4f, 0.5f)).transform;
        return technician;
    }

    /// <summary>The prologue's mercenary: EnemyHealthPrologue instead of EnemyHealth, aggressive,
    /// standing where it is.</summary>
    public static MercenaryPrologueController MercenaryPrologue(Vector3 position)
    {
        GameObject enemy = Root<EnemyHealthPrologue>("MercenaryPrologue", position);
        MercenaryPrologueController controller = Scene.Fill(enemy.AddComponent<MercenaryPrologueController>());
        controller.agressive = true;
        Model(enemy).AddComponent<MercenaryPrologueAnimation>();
        return controller;
    }

    public static ElementalistController Elementalist(Vector3 position) { return Soldier<ElementalistController, ElementalistAnimation>("Elementalist", position); }

    /// <summary>The Commander prefab that WaveManager spawns, with its body's collider.</summary>
    public static GameObject Commander()
    {
        GameObject enemy = Root("Commander", Vector3.zero);
        enemy.AddComponent<CommanderController>();
        return Host.Prefab(enemy);
    }
}
