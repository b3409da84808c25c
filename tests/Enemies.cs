using UnityEngine;

/// <summary>The enemies as their prefabs hold them: the controller, EnemyHealth, a NavMeshAgent
/// and a sound source on the root, which is on layer 14, and the animation script on a child.</summary>
public static class Enemies
{
    static GameObject Root(string name, Vector3 position)
    {
        GameObject enemy = Scene.Object(name, position, "Enemy", 14);
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<NavMeshAgent>();
        Scene.Fill(enemy.AddComponent<EnemyHealth>());
        return enemy;
    }

    static GameObject Model(GameObject enemy)
    {
        GameObject model = Scene.Child(enemy, "Model", Vector3.zero);
        model.AddComponent<Animation>();
        return model;
    }

    public static SharpshooterController Sharpshooter(Vector3 position)
    {
        GameObject enemy = Root("Sharpshooter", position);
        SharpshooterController controller = Scene.Fill(enemy.AddComponent<SharpshooterController>());
        Model(enemy).AddComponent<SharpshooterAnimation>();
        return controller;
    }

    public static MercenaryController Mercenary(Vector3 position)
    {
        GameObject enemy = Root("Mercenary", position);
        MercenaryController controller = Scene.Fill(enemy.AddComponent<MercenaryController>());
        Model(enemy).AddComponent<MercenaryAnimation>();
        return controller;
    }

    public static ElementalistController Elementalist(Vector3 position)
    {
        GameObject enemy = Root("Elementalist", position);
        ElementalistController controller = Scene.Fill(enemy.AddComponent<ElementalistController>());
        Model(enemy).AddComponent<ElementalistAnimation>();
        return controller;
    }

    /// <summary>The Commander prefab that WaveManager spawns, with its body's collider.</summary>
    public static GameObject Commander()
    {
        GameObject enemy = Root("Commander", Vector3.zero);
        enemy.AddComponent<CommanderController>();
        Scene.Box(enemy, new Vector3(1, 2, 1));
        return Host.Prefab(enemy);
    }
}
