/*
 * xUnit tests that each put a handful of effect scripts on bare objects, run the game for set
 * times, and check the resulting positions, light intensities, material values, text and
 * destruction. Thing supplies a bare object with a Renderer. Forward turns a probe object to give
 * the direction a camera at the given angles faces.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Game
{
    static GameObject Thing(string name)
    {
        GameObject go = new GameObject(name);
        // The Renderer gives scripts that read renderer.material something to work on.
        go.AddComponent<Renderer>();
        return go;
    }

    [Fact]
    public void MotionScriptsMoveTurnDetachAndDestroyTheirObjects()
    {
        Rotation rotation = Thing("Spinner").AddComponent<Rotation>();
        // After the 1 s run, forward.x is about 1: a 90 degree turn about y takes forward from (0,
        // 0, 1) to (1, 0, 0).
        rotation.Direction = new Vector3(0, 90, 0);
        GameObject tumbler = Thing("Tumbler");
        // Gravity is off so any velocity the tumbler has afterwards came from RandomRotate.
        tumbler.AddComponent<Rigidbody>().useGravity = false;
        tumbler.AddComponent<RandomRotate>();
        GameObject jitter = Thing("Jitter");
        jitter.transform.position = new Vector3(1, 1, 1);
        // Starting away from the origin shows that the jitter stays within 0.03 of the start, with
        // equal x and y offsets.
        jitter.AddComponent<Jitter>();
        // The conveyor starts at the origin and is expected near x -4 after 1 s.
        Thing("Conveyor").AddComponent<TransformPosition>();
        GameObject camera = Thing("Camera");
        camera.AddComponent<CameraRotation>();
        GameObject parent = Thing("Parent");
        GameObject child = Scene.Child(parent, "Detached", Vector3.zero);
        child.AddComponent<RemoveParent>();
        // A 0.5 s lifetime, so the object is gone by the end of the 1 s run.
        Thing("Timed").AddComponent<Destroy>().destroyTime = 0.5f;
        GameObject inWorld = Scene.Child(parent, "InWorld", Vector3.zero);
        // Kept while it has a parent; once unparented it must be gone within 0.04 s.
        inWorld.AddComponent<Destroy>().destroyIfInWorld = true;
        // With the mouse at the screen centre, the camera is expected to face the same way as one
        // turned by (20, 5, 0) degrees.
        Host.MoveMouse(Screen.width / 2, Screen.height / 2);

        Run(1);
        Assert.Equal(1, rotation.transform.forward.x, 2);
        Assert.NotEqual(Vector3.zero, tumbler.rigidbody.velocity);
        Assert.NotEqual(new Vector3(0, 0, 1), tumbler.transform.forward);
        Vector3 offset = jitter.transform.localPosition - new Vector3(1, 1, 1);
        Assert.InRange(offset.x, -0.03f, 0.03f);
        Assert.Equal(offset.x, offset.y);
        Assert.Equal(-4, GameObject.Find("Conveyor").transform.position.x, 1);
        Assert.Equal(0, Vector3.Distance(Forward(20, 5), camera.transform.forward), 3);
        Assert.Null(child.transform.parent);
        Assert.Null(GameObject.Find("Timed"));
        Assert.NotNull(GameObject.Find("InWorld"));
        inWorld.transform.parent = null;
        Run(0.04f);
        Assert.Null(GameObject.Find("InWorld"));
    }

    /// <summary>Where a camera turned by (x, y, 0) degrees looks.</summary>
    static Vector3 Forward(float x, float y)
    {
        // The probe is a throwaway object; only its forward vector for Euler angles (x, y, 0) is
        // used.
        GameObject probe = new GameObject("Probe");
        probe.transform.localEulerAngles = new Vector3(x, y, 0);
        return probe.transform.forward;
    }

    [Fact]
    public void LightAndMaterialScriptsFadeFlickerScrollAndGrowOnTheirTimes()
    {
        GameObject fading = Thing("FadeLight");
        Light fadeLight = fading.AddComponent<Light>();
        fadeLight.intensity = 4;
        // Waits 0.5 s: the intensity is still 4 at 0.4 s and below 2 by 1.0 s.
        fading.AddComponent<FadeLight>().waitTime = 0.5f;
        GameObject flickering = Thing("Flicker");
        Light flickerLight = flickering.AddComponent<Light>();
        flickering.AddComponent<LightFlicker>();
        GameObject faded = Thing("AlphaFade");
        faded.AddComponent<AlphaFade>();
        MaterialOffset scroll = Thing("Scroll").AddComponent<MaterialOffset>();
        scroll.Offset = new Vector2(0.5f, 0);
        Thing("Coloured").AddComponent<TextColor>().Colour = Color.red;
        GameObject crystal = Thing("Crystal");
        crystal.AddComponent<TrailRenderer>();
        crystal.AddComponent<GrowingTrail>();
        GameObject particles = Thing("Particles");
        particles.AddComponent<ParticleEmitter>();
        particles.AddComponent<FadeParticles>();
        GameObject dissolving = Thing("Dissolve");
        MeshDissolve dissolve = dissolving.AddComponent<MeshDissolve>();
        dissolve.EdgeWidth = 0.2f;
        // Dissolve starts before the first run, yet alpha stays 1 at 0.4 s and reaches 0.4 to 0.6
        // by 1.5 s; the Kept object, never told to dissolve, stays at 1.
        dissolve.Dissolve();
        GameObject kept = Thing("Kept");
        kept.AddComponent<MeshDissolve>();

        Run(0.4f);
        Assert.Equal(4, fadeLight.intensity);
        Assert.InRange(flickerLight.intensity, 0.5f, 5);
        Assert.Equal(1, dissolving.renderer.material.color.a);
        Run(0.6f);
        Assert.True(fadeLight.intensity < 2);
        // After 1 s the fading alpha lies between 0.01 and 0.03.
        Assert.InRange(faded.renderer.material.color.a, 0.01f, 0.03f);
        Assert.Equal(new Vector2(0.5f, 0), GameObject.Find("Scroll").renderer.material.mainTextureOffset);
        Assert.Equal(Color.red, GameObject.Find("Coloured").renderer.material.color);
        Assert.InRange(crystal.GetComponent<TrailRenderer>().startWidth, 1.25f, 1.3f);
        Assert.Null(GameObject.Find("Particles"));
        // The EdgeWidth set above is expected on the material as "_EdgeWidth".
        Assert.Equal(0.2f, dissolving.renderer.material.Get("_EdgeWidth"));
        Run(0.5f);
        Assert.InRange(dissolving.renderer.material.color.a, 0.4f, 0.6f);
        Assert.Equal(1, kept.renderer.material.color.a);
        // After TurnOff the flicker stops changing the light, so the intensity after another 0.5 s
        // equals the last value.
        flickering.GetComponent<LightFlicker>().TurnOff();
        float last = flickerLight.intensity;
        Run(0.5f);
        Assert.Equal(last, flickerLight.intensity);
    }

    [Fact]
    public void SkillEffectsSinkFadeFollowAndDrawTheirBeam()
    {
        GameObject blast = Thing("Thermogenesis");
        Thermogenesis thermogenesis = Scene.Fill(blast.AddComponent<Thermogenesis>());
        // The light keeps intensity 3 until RadialSkill.Thermogenesis is set, then falls below 1
        // within 0.6 s while the ball sinks to local y -10.
        thermogenesis.SL.intensity = 3;
        GameObject target = Thing("Target");
        target.transform.position = new Vector3(2, 0, 3);
        GameObject ring = Thing("Ring");
        TargetRing targetRing = ring.AddComponent<TargetRing>();
        targetRing.Target = target.transform;
        targetRing.Mesh = Thing("RingMesh").renderer;
        // The object tagged ElectrolysisLocation at (0, 1, 0) is placed for the beam to find; the
        // test then checks that the beam's second point equals the hit position passed to
        // GetHitPosition.
        Scene.Object("ElectrolysisLocation", new Vector3(0, 1, 0), "ElectrolysisLocation");
        GameObject beam = Thing("Beam");
        ElectrolysisTrail trail = Scene.Fill(beam.AddComponent<ElectrolysisTrail>());
        GameObject arc = Scene.Object("Arc", new Vector3(50, 1, 0));
        arc.AddComponent<LineRenderer>();
        Electrolysis electrolysis = Scene.Fill(arc.AddComponent<Electrolysis>());
        electrolysis.lightObjects = new Transform[0];
        // With nothing in front of the arc at (50, 1, 0), the endpoint lands 200 units ahead along
        // +z.
        electrolysis.rayCastEndPoint = true;
        Run(0.02f);
        trail.GetHitPosition(new Vector3(0, 1, 28));
        Assert.Equal(new Vector3(50, 1, 200), electrolysis.endPoint.position);

        Run(0.4f);
        Assert.Equal(-10, thermogenesis.ThermogenesisBall.localPosition.y, 0);
        Assert.Equal(3, thermogenesis.SL.intensity);
        Assert.Equal(new Vector3(2, 0, 3), ring.transform.position);
        Assert.False(targetRing.Mesh.enabled);
        Assert.Equal(new Vector3(0, 1, 28), trail.Line.positions[1]);
        Assert.Equal(new Vector2(2, 1), (Vector2)trail.Line.renderer.material.Get("_MainTex_Scale"));
        RadialSkill.Thermogenesis = true;
        Run(0.6f);
        Assert.True(thermogenesis.SL.intensity < 1);
        Assert.True(targetRing.Mesh.enabled);
        // Once Thermogenesis is on, the ring mesh shows again, scaled to 4.5, while the beam's
        // alpha fades past zero.
        Assert.Equal(4.5f, targetRing.Mesh.transform.localScale.x);
        Assert.True(trail.Line.renderer.material.color.a < 0);
    }

    [Fact]
    public void PerLetterTextTypesOneLetterADelayAfterItsWait()
    {
        GameObject title = Thing("Title");
        TextMesh mesh = title.AddComponent<TextMesh>();
        PerLetterText text = title.AddComponent<PerLetterText>();
        text.Text = "Hi";
        text.additionalLines = new[] { "yo" };
        text.waitTime = 0.5f;
        // The 0.5 s wait leaves the text empty at 0.4 s; "H" is shown at 0.55 s, and by 1.05 s
        // "Hi" and the additional line "yo" are joined by a newline.
        Run(0.4f);
        Assert.Equal(string.Empty, mesh.text);
        Run(0.15f);
        Assert.Equal("H", mesh.text);
        Run(0.5f);
        Assert.Equal("Hi\nyo", mesh.text);
        // WriteText replaces the whole text, expected in full within 0.25 s.
        text.WriteText("Ok");
        Run(0.25f);
        Assert.Equal("Ok", mesh.text);
        text.fadeOut = true;
        // With fade-out on and a fade time of 0, the object is expected to be destroyed within 2.1
        // s.
        text.fadeOutTime = 0;
        Run(2.1f);
        Assert.True(title == null);
    }

    [Fact]
    public void AssetsPreloadAndEditorGizmosDrawWithoutErrors()
    {
        LoadAssets assets = new GameObject("Loader").AddComponent<LoadAssets>();
        // The chained assignment gives all seven lists the same one-element array.
        assets.Animations = assets.Diffuses = assets.Emissives = assets.Materials = assets.Meshes = assets.Shaders = assets.Prefabs = new[] { "Enemies" };
        GameObject checkpoint = Scene.Object("CheckpointMaster", Vector3.zero);
        EnemyCheckpointMaster master = checkpoint.AddComponent<EnemyCheckpointMaster>();
        DrawBox box = new GameObject("Box").AddComponent<DrawBox>();
        box.R = 1;
        box.A = 0.5f;
        Run(0.1f);
        // The checkpoint master is expected to tag its object "Checkpoint" during the run.
        Assert.Equal("Checkpoint", checkpoint.tag);
        box.OnDrawGizmos();
        // R = 1 and A = 0.5, with green and blue left at 0, give the gizmo color (1, 0, 0, 0.5).
        Assert.Equal(new Color(1, 0, 0, 0.5f), Gizmos.color);
        master.OnDrawGizmosSelected();
        Assert.Equal(0.1f, Gizmos.color.a);
        // Only checks that drawing the icon throws nothing.
        new GameObject("Icon").AddComponent<DrawGizmo>().OnDrawGizmos();
    }
}
