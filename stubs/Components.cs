// Stand-in for Unity 4's rendering, sound and animation components and assets (UnityEngine.Camera,
// Light, Renderer, LineRenderer, TrailRenderer, Material, Texture, Texture2D, Mesh, Shader,
// ParticleEmitter, ParticleSystem, TextMesh, GUIText, GUITexture, AudioSource, AudioClip,
// Animation, AnimationState). Unity is not on this machine: nothing is drawn or heard; these hold
// their values, and Animation keeps a clock per clip name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Mesh : Object { }

    public class Shader : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Color color { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get { return MainTex("_Offset", Vector2.zero); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return MainTex("_Scale", new Vector2(1, 1)); } set { SetTextureScale("_MainTex", value); } }

        Vector2 MainTex(string suffix, Vector2 unset)
        {
            object v = Get("_MainTex" + suffix);
            return v == null ? unset : (Vector2)v;
        }

        public Material() { color = Color.white; }

        public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { properties[propertyName + "_Offset"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { properties[propertyName + "_Scale"] = scale; }

        /// <summary>For the host: what a Set call stored under this name.</summary>
        public object Get(string propertyName)
        {
            object v;
            return properties.TryGetValue(propertyName, out v) ? v : null;
        }

        internal Material Copy()
        {
            Material m = (Material)ShallowCopy();
            m.properties.Clear();
            foreach (KeyValuePair<string, object> p in properties) m.properties[p.Key] = p.Value;
            return m;
        }
    }

    public class Renderer : Component
    {
        Material[] own;

        /// <summary>What the scene assigned; `material` gives this renderer its own copy on first
        /// use, as Unity does.</summary>
        internal Material[] sharedMaterials = { new Material() };

        public bool enabled { get; set; } = true;

        public Material material { get { return materials[0]; } }

        public Material[] materials
        {
            get
            {
                if (own == null) own = sharedMaterials.Select(m => m.Copy()).ToArray();
                return own;
            }
        }

        internal override void OnCloned() { own = null; }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public float startWidth;
        public float endWidth;

        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        internal override void OnCloned() { base.OnCloned(); positions = (Vector3[])positions.Clone(); }
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth { get; set; }
        public float endWidth { get; set; }
    }

    public class Camera : Behaviour
    {
        internal float fieldOfView = 60;
        public bool hdr;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
            }
        }

        /// <summary>From the camera's position through a screen point (pixels, y up).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (position.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height;
            float y = (position.y / Screen.height * 2 - 1) * t;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
        public Color color { get; set; } = Color.white;
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        public float minEmission { get; set; }
        public float maxEmission { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public int fontSize { get; set; }
    }

    public class GUIText : Behaviour
    {
        readonly Material textMaterial = new Material();

        public string text { get; set; } = string.Empty;
        public int fontSize { get; set; }
        public Vector2 pixelOffset { get; set; }
        public Material material { get { return textMaterial; } }
    }

    public class GUITexture : Behaviour
    {
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public AudioClip clip { get; set; }
        /// <summary>For the host: the clip this source last played, until the host clears it.</summary>
        public AudioClip lastPlayed { get; set; }

        public void Play() { lastPlayed = clip; }
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public class AnimationState
    {
        internal bool playing;
        /// <summary>Seconds left of a cross-fade out, or below 0 when not fading.</summary>
        internal float fadeOut = -1;

        /// <summary>Settable for the host, as an imported clip has a length.</summary>
        public float length { get; set; } = 1;
        public float time { get; set; }
        public int layer { get; set; }
        public float speed { get; set; } = 1;
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>A state per clip name, made on first use. A playing state's time grows by
    /// deltaTime x speed; a Once clip stops (and rewinds) at its length. Weights are not kept: a
    /// clip faded out plays on for the fade's length, then stops.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        WrapMode mode = WrapMode.Once;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { wrapMode = mode };
                return s;
            }
        }

        public WrapMode wrapMode
        {
            set
            {
                mode = value;
                foreach (AnimationState s in states.Values) s.wrapMode = value;
            }
        }

        public bool IsPlaying(string name) { return this[name].playing; }

        /// <summary>Stops the other clips on its layer; a clip already playing goes on.</summary>
        public bool Play(string name)
        {
            AnimationState s = Start(name);
            foreach (AnimationState o in states.Values) if (o != s && o.layer == s.layer && o.playing) Rewind(o);
            return true;
        }

        public void CrossFade(string name) { CrossFade(name, 0.3f); }

        /// <summary>Plays the clip and fades the others on its layer out over fadeLength.</summary>
        public void CrossFade(string name, float fadeLength)
        {
            AnimationState s = Start(name);
            foreach (AnimationState o in states.Values)
                if (o != s && o.layer == s.layer && o.playing && o.fadeOut < 0) o.fadeOut = fadeLength;
        }

        AnimationState Start(string name)
        {
            AnimationState s = this[name];
            s.playing = true;
            s.fadeOut = -1;
            return s;
        }

        public void Stop() { foreach (AnimationState s in states.Values) Rewind(s); }

        public void Stop(string name) { Rewind(this[name]); }

        static void Rewind(AnimationState s)
        {
            s.playing = false;
            s.time = 0;
            s.fadeOut = -1;
        }

        internal void Advance(float deltaTime)
        {
            if (!enabled) return;
            foreach (AnimationState s in states.Values.ToArray())
            {
                if (!s.playing) continue;
                s.time += deltaTime * s.speed;
                if ((s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default) && s.time >= s.length) Rewind(s);
                else if (s.fadeOut >= 0 && (s.fadeOut -= deltaTime) <= 0) Rewind(s);
            }
        }

        internal override void OnCloned()
        {
            Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> s in states)
                copy[s.Key] = new AnimationState { length = s.Value.length, time = s.Value.time, layer = s.Value.layer, speed = s.Value.speed, wrapMode = s.Value.wrapMode, playing = s.Value.playing, fadeOut = s.Value.fadeOut };
            states = copy;
        }
    }
}
