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

    public static ElementalistController Elementalist(Vector3 position) { return Soldier<ElementalistController, ElementalistAnimation>("Elementalist", position); }

    /// <summary>The Commander prefab that WaveManager spawns, with its body's collider.</summary>
    public static GameObject Commander()
    {
        GameObject enemy = Root("Commander", Vector3.zero);
        enemy.AddComponent<CommanderController>();
        Scene.Box(enemy, new Vector3(1, 2, 1));
        return Host.Prefab(enemy);
    }
}
