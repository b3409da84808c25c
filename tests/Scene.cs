using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds what the game's scenes hold, the way the editor would have set them up. The art a
/// script only shows or clones (meshes, lights, effects, sounds) is a plain object of its own.
/// </summary>
public static class Scene
{
    /// <summary>Gives every unset public reference field of the script a plain object: a
    /// GameObject with a Renderer (and the component the field asks for), a sound, a skin.</summary>
    public static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) != null && !(f.GetValue(script) is Array && ((Array)f.GetValue(script)).Length == 0)) continue;
            object value = Make(f.FieldType, f.Name);
            if (value != null) f.SetValue(script, value);
        }
        return script;
    }

    static object Make(Type type, string name)
    {
        if (type.IsArray)
        {
            Type element = type.GetElementType();
            if (Make(element, name) == null) return null;
            Array a = Array.CreateInstance(element, 2);
            for (int i = 0; i < 2; i++) a.SetValue(Make(element, name + i), i);
            return a;
        }
        if (type == typeof(AudioClip) || type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Material)
            || type == typeof(Mesh) || type == typeof(Shader) || type == typeof(GUISkin))
            return Activator.CreateInstance(type);
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        GameObject go = new GameObject(name);
        go.AddComponent<Renderer>();
        if (type == typeof(GameObject) || type == typeof(Transform) || type == typeof(Renderer))
        {
            go.AddComponent<Rigidbody>().useGravity = false;
            return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
        }
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
        return add.Invoke(go, null);
    }

    public static GameObject Object(string name, Vector3 position, string tag = null, int layer = 0)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        go.transform.position = position;
        return go;
    }

    public static GameObject Child(GameObject parent, string name, Vector3 localPosition, string tag = null, int layer = 0)
    {
        GameObject go = Object(name, Vector3.zero, tag, layer);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A wide floor whose top is at y = 0.</summary>
    public static GameObject Ground()
    {
        GameObject ground = Object("Ground", new Vector3(0, -0.5f, 0));
        Box(ground, new Vector3(200, 1, 200));
        return ground;
    }

    /// <summary>The main camera, 10 up and 10 back, looking at the origin, with its shake.</summary>
    public static GameObject MainCamera()
    {
        GameObject camera = Object("Main Camera", new Vector3(0, 10, -10), "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CameraShake>();
        camera.transform.LookAt(Vector3.zero);
        return camera;
    }

    /// <summary>What every scene holds besides its own parts: the main camera with its music and
    /// shake, the fader on the object named GUI, and the saving manager.</summary>
    public static CameraFader Common()
    {
        MainCamera();
        GameObject gui = Object("GUI", Vector3.zero, "CameraFader");
        gui.AddComponent<GUITexture>();
        CameraFader fader = gui.AddComponent<CameraFader>();
        Object("SavingManager", Vector3.zero, "SavingManager").AddComponent<SavingManager>();
        return fader;
    }

    /// <summary>A stage's menus: the pause menu and the game over screen, with their sounds.</summary>
    public static PauseMenu Menus()
    {
        GameObject menus = Object("Menus", Vector3.zero);
        menus.AddComponent<AudioSource>();
        Fill(menus.AddComponent<GameOverMenu>());
        return Fill(menus.AddComponent<PauseMenu>());
    }

    /// <summary>The stage's heads-up display.</summary>
    public static HUD Hud()
    {
        return Fill(new GameObject("HUD").AddComponent<HUD>());
    }

    /// <summary>Where a point shows on screen, seen by the main camera looking along z.</summary>
    public static Vector2 ScreenPoint(Vector3 p)
    {
        float t = 0.57735f;
        p = p - Camera.main.transform.position;
        return new Vector2((p.x / p.z / (t * Screen.width / Screen.height) + 1) / 2 * Screen.width, (p.y / p.z / t + 1) / 2 * Screen.height);
    }

    /// <summary>Clickable boxes named as the scripts test, in rows 10 units in front of the main
    /// camera, which is put 1.5 above the origin looking along z.</summary>
    public static void Buttons(params string[] names)
    {
        Camera.main.transform.position = new Vector3(0, 1.5f, 0);
        Camera.main.transform.rotation = Quaternion.identity;
        for (int i = 0; i < names.Length; i++)
            Box(Object(names[i], new Vector3((i % 8) * 1.2f - 4.2f, (i / 8) * 1.2f + 2.5f, 10)), new Vector3(1, 1, 0.2f));
    }

    /// <summary>A rigidbody with a trigger box, for bullets and bombs.</summary>
    public static GameObject Projectile(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Rigidbody>().useGravity = false;
        Box(go, new Vector3(0.2f, 0.2f, 0.2f), true);
        go.AddComponent<AudioSource>();
        return Host.Prefab(go);
    }

    /// <summary>The player as the stages hold it: tagged Player on layer 8, with its controller,
    /// animation, skills, health, gun (a child) and radial menu, the head and chest that enemies
    /// aim at, and the reticle tagged Target.</summary>
    public static GameObject Player(Vector3 position)
    {
        GameObject target = Object("Target", Vector3.zero, "Target");
        target.AddComponent<Renderer>();
        GameObject player = Object("Player", position, "Player", 8);
        player.AddComponent<Rigidbody>().isKinematic = true;
        CharacterController character = player.AddComponent<CharacterController>();
        character.center = new Vector3(0, 1, 0);
        player.AddComponent<Animation>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerAnimation>();
        Fill(player.AddComponent<PlayerSkills>()).Target = target.transform;
        Fill(player.AddComponent<PlayerHealth>());
        player.AddComponent<PlayerPushBodies>();
        Fill(player.AddComponent<RadialSkill>());
        Child(player, "Head", new Vector3(0, 1.8f, 0), "PlayerHead", 8);
        Child(player, "Chest", new Vector3(0, 1.3f, 0), "PlayerChest", 8);
        GameObject gun = Child(player, "Gun", new Vector3(0.3f, 1.3f, 0.5f));
        gun.AddComponent<AudioSource>();
        PlayerGun playerGun = gun.AddComponent<PlayerGun>();
        playerGun.target = target.transform;
        playerGun.bullet = Projectile("bullet").transform;
        Fill(playerGun.bullet.gameObject.AddComponent<Bullet>());
        playerGun.bulletLocation1 = Child(gun, "BulletLocation1", new Vector3(0, 0, 0.5f)).transform;
        playerGun.bulletLocation2 = Child(gun, "BulletLocation2", new Vector3(-0.1f, 0, 0.5f)).transform;
        playerGun.bulletLocation3 = Child(gun, "BulletLocation3", new Vector3(0.1f, 0, 0.5f)).transform;
        Fill(playerGun);
        return player;
    }
}
