// Stand-in for the Unity player's loop: what Unity does between the scripts' callbacks. Unity is
// not on this machine; the example and the tests drive the game through this class alone, as the
// player and Unity would: set the input, run a frame, read what was drawn, loaded and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What one OnGUI pass drew: kind ("Button", "Toggle", "HorizontalScrollbar"), place
    /// and text.</summary>
    public struct GuiItem
    {
        public string kind;
        public Rect rect;
        public string text;

        public override string ToString() { return kind + " " + text; }
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int frameCount;

        /// <summary>Levels the game asked for with Application.LoadLevel, in order.</summary>
        public static readonly List<string> Levels = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>What Unity's console would show as errors: exceptions thrown by callbacks and
        /// messages sent with a receiver required that nothing received.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>The controls drawn by the last OnGUI pass.</summary>
        public static List<GuiItem> Drawn = new List<GuiItem>();

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal float wakeAt;
            internal Coroutine waitFor;
            internal int startFrame;
            internal Coroutine handle = new Coroutine();
        }

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next;
            internal float rate;
        }

        // ---- input for the next frame ----

        /// <summary>Holds a virtual button down from the next frame on.</summary>
        public static void Press(string button) { Input.pressed.Add(button); }

        /// <summary>Lets a held virtual button go in the next frame.</summary>
        public static void Release(string button) { Input.released.Add(button); }

        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        /// <summary>Screen coordinates, y up from the bottom, as Input.mousePosition.</summary>
        public static void MoveMouse(float x, float y) { Input.mouse = new Vector3(x, y, 0); }

        /// <summary>A click at a GUI point (y down from the top) in the next frame's OnGUI.</summary>
        public static void Click(float x, float y)
        {
            MoveMouse(x, Screen.height - y);
            GUI.click = new Vector2(x, y);
        }

        /// <summary>Clicks the middle of the last drawn control with this text; false if none.</summary>
        public static bool ClickButton(string text)
        {
            foreach (GuiItem item in Drawn)
            {
                if (item.text != text) continue;
                Vector2 c = item.rect.center;
                Click(c.x, c.y);
                return true;
            }
            return false;
        }

        // ---- the loop ----

        /// <summary>Runs one frame of the given length in seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.delta = seconds * Time.scale;
            Time.now += Time.delta;
            Input.BeginFrame();

            foreach (MonoBehaviour b in Behaviours()) Awaken(b);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Physics.Step(Time.delta);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started)) Call(b, "Update");
            RunRoutines();
            RunInvokes();
            foreach (GameObject go in Live()) foreach (Animation a in go.components.OfType<Animation>().ToArray()) a.Advance(Time.delta);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started)) Call(b, "LateUpdate");

            Drawn = new List<GuiItem>();
            GUI.pending = GUI.click;
            GUI.click = null;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started)) Call(b, "OnGUI");
            GUI.pending = null;

            EndOfFrame();
        }

        /// <summary>Empties the scene and puts the engine back as at start-up; PlayerPrefs are read
        /// again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            invokes.Clear();
            Levels.Clear();
            Errors.Clear();
            Drawn = new List<GuiItem>();
            QuitRequested = false;
            Time.now = 0;
            Time.delta = 0;
            Time.scale = 1;
            Input.Reset();
            GUI.click = null;
            Screen.Reset();
            AudioListener.pause = false;
            AudioListener.volume = 1;
            QualitySettings.antiAliasing = 0;
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
            Random.rng = new System.Random(1);
            Physics.contacts.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Takes a GameObject out of the scene as a prefab: Instantiate makes scene copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isAsset = true;
            return go;
        }

        /// <summary>The active objects in the scene, for the host to look at.</summary>
        public static GameObject[] Objects { get { return Live(); } }

        internal static GameObject[] Live()
        {
            return objects.Where(g => g.inScene && g.activeInHierarchy).ToArray();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToArray();
        }

        static void Awaken(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static readonly Dictionary<Tuple<Type, string>, MethodInfo> callbacks = new Dictionary<Tuple<Type, string>, MethodInfo>();

        static MethodInfo Callback(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo m;
            if (!callbacks.TryGetValue(key, out m))
            {
                m = Methods(type, name).FirstOrDefault(x => x.GetParameters().Length == 0);
                callbacks[key] = m;
            }
            return m;
        }

        static IEnumerable<MethodInfo> Methods(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags)) if (m.Name == name) yield return m;
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Callback(b.GetType(), name);
            if (m != null) Invoke(b, m, null);
        }

        /// <summary>Calls a script's method as Unity does: an IEnumerator result becomes a
        /// coroutine, and an exception is logged while the frame goes on.</summary>
        static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                IEnumerator routine = m.Invoke(b, args) as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(b.GetType().Name + "." + m.Name + ": " + e.InnerException);
            }
        }

        /// <summary>Sends a message to every script on one object; true if one received it.</summary>
        internal static bool Deliver(GameObject go, string methodName, object value)
        {
            if (!go.inScene || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.destroyed) continue;
                MethodInfo m = Methods(b.GetType(), methodName).FirstOrDefault(x => Accepts(x, value));
                if (m == null) continue;
                received = true;
                Invoke(b, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            return received;
        }

        static bool Accepts(MethodInfo m, object value)
        {
            ParameterInfo[] p = m.GetParameters();
            if (p.Length == 0) return true;
            return p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value));
        }

        internal static void CheckReceiver(bool received, string methodName, SendMessageOptions options)
        {
            if (!received && options == SendMessageOptions.RequireReceiver)
                Errors.Add("SendMessage " + methodName + " has no receiver!");
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine { owner = owner, startFrame = frameCount };
            r.stack.Push(e);
            Step(r);
            if (r.stack.Count > 0) routines.Add(r);
            return r.handle;
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        static void Step(Routine r)
        {
            r.waitFor = null;
            r.wakeAt = 0;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Errors.Add(r.owner.GetType().Name + " coroutine: " + e);
                    r.stack.Clear();
                    break;
                }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) r.wakeAt = Time.now + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine) r.waitFor = (Coroutine)y;
                return;
            }
            r.handle.done = true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.inScene) { routines.Remove(r); continue; }
                if (r.startFrame == frameCount || !r.owner.gameObject.activeInHierarchy) continue;
                if (Time.now < r.wakeAt || (r.waitFor != null && !r.waitFor.done)) continue;
                Step(r);
                if (r.stack.Count == 0) routines.Remove(r);
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.now < i.next || !i.owner.gameObject.activeInHierarchy) continue;
                i.next += i.rate;
                MethodInfo m = Callback(i.owner.GetType(), i.method);
                if (m != null) Invoke(i.owner, m, null);
            }
        }

        // ---- destroying and cloning ----

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value > Time.now) continue;
                destroyQueue.Remove(d);
                if (d.Key is GameObject) Kill((GameObject)d.Key);
                else if (d.Key is Component && !(d.Key is Transform))
                {
                    Component c = (Component)d.Key;
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                }
                else d.Key.destroyed = true;
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            Transform parent = go.transform.parentTransform;
            if (!ReferenceEquals(parent, null)) parent.children.Remove(go.transform);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            foreach (Object o in map.Values) if (o is Component) Remap(o, map);
            copy.objectName = source.objectName + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Transform t in copy.GetComponentsInChildren(typeof(Transform)))
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) Awaken(b);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.objectName, true);
            go.tag = source.tag == "Untagged" ? null : source.tag;
            go.layer = source.layer;
            go.activeSelf = source.activeSelf;
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component k = (Component)c.ShallowCopy();
                k.OnCloned();
                go.Attach(k);
                map[c] = k;
            }
            go.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(go.transform);
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Points a clone's fields at the clone's own parts where they pointed into the
        /// original, as Unity does; arrays are copied.</summary>
        static void Remap(Object o, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    object v = f.GetValue(o);
                    Object target;
                    if (v is Object && map.TryGetValue((Object)v, out target)) f.SetValue(o, target);
                    else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out target)) a.SetValue(target, i);
                        f.SetValue(o, a);
                    }
                }
            }
        }
    }
}
