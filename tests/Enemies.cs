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
}
