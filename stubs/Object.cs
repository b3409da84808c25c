// Stand-in for Unity 4's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour,
// GameObject, Transform). Unity is not on this machine: this is a plain replacement, written from
// the game's calls, that keeps objects in one scene list and lets Host run their callbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string objectName = string.Empty;

        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null && !ReferenceEquals(c.owner, null) ? c.owner.objectName : objectName;
            }
        }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        /// <summary>Clones the object's GameObject with its children and components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Clone(original, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.Live())
            {
                if (type == typeof(GameObject)) return go;
                Component c = go.GetComponent(type);
                if (c) return c;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponentInChildren(Type type) { return owner.GetComponentsInChildren(type).FirstOrDefault(); }
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value) { owner.BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent) received |= Host.Deliver(t.gameObject, methodName, null);
            Host.CheckReceiver(received, methodName, options);
        }

        /// <summary>Gives a clone its own copy of what the stand-in keeps inside a component.</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public MonoBehaviour() { }

        /// <summary>Runs the routine to its first yield now; the host's loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        internal override void OnCloned() { awoken = false; started = false; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool isActive = true;

        public bool activeSelf { get { return isActive; } internal set { isActive = value; } }
        /// <summary>A prefab: outside the scene, found by no search, given no callbacks.</summary>
        internal bool isAsset;
        int layerIndex;
        string tagName;

        public GameObject(string name)
        {
            objectName = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        internal GameObject(string name, bool bare)
        {
            objectName = name;
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public int layer { get { return layerIndex; } set { layerIndex = value; } }

        /// <summary>Null means untagged.</summary>
        public string tag { get { return tagName ?? "Untagged"; } set { tagName = value; } }

        internal bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }

        internal bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.activeSelf) return false;
                return true;
            }
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        /// <summary>Scene building for the host: Awake runs at the start of the next frame, as
        /// when a scene loads, so the fields can be set first.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            Collect(transform, type, found);
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Component[])result;
        }

        static void Collect(Transform t, Type type, List<Component> found)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (Component c in t.gameObject.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            foreach (Transform child in t.children.ToArray()) Collect(child, type, found);
        }

        public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            Host.CheckReceiver(Broadcast(transform, methodName, value), methodName, options);
        }

        static bool Broadcast(Transform t, string methodName, object value)
        {
            bool received = Host.Deliver(t.gameObject, methodName, value);
            foreach (Transform child in t.children.ToArray()) received |= Broadcast(child, methodName, value);
            return received;
        }

        /// <summary>
        /// Only the flag changes here, unlike Unity, which also sends OnEnable or OnDisable to the
        /// object's behaviours when it is switched.
        /// </summary>
        public void SetActive(bool value) { isActive = value; }

        public static GameObject Find(string name)
        {
            // The whole name is compared, so a name with '/' is never read as a path of parents,
            // as Unity reads it.
            return Host.Live().FirstOrDefault(g => g.objectName == name);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, and so null from FindWithTag, unlike
            // Unity, which throws an exception for a tag that is not defined.
            return Host.Live().Where(g => g.tagName != null && g.tagName == tag).ToArray();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { set { localRot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : Quaternion.Mul(parentTransform.rotation, localRot); }
            set { localRot = parentTransform == null ? value : Quaternion.Mul(parentTransform.rotation.inverse, value); }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = pos;
                // Only position and rotation are kept and the local scale is left as it was, so
                // under a scaled parent the world scale changes, unlike Unity, which also adjusts
                // the local scale to keep it.
                rotation = rot;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public Vector3 forward { get { return Quaternion.Rotate(rotation, Vector3.forward); } }
        public Vector3 up { get { return Quaternion.Rotate(rotation, Vector3.up); } }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        /// <summary>A child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.objectName == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 TransformDirection(Vector3 direction) { return Quaternion.Rotate(rotation, direction); }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + Quaternion.Rotate(localRot, Vector3.Scale(localScl, p));
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Rotate(localRot.inverse, local - localPos);
            return new Vector3(v.x / localScl.x, v.y / localScl.y, v.z / localScl.z);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

        /// <summary>Degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulerAngles) { localRot = Quaternion.Mul(localRot, Quaternion.Euler(eulerAngles)); }

        /// <summary>Along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position = position + TransformDirection(new Vector3(x, y, z)); }

        internal override void OnCloned() { children = new List<Transform>(); parentTransform = null; }
    }
}
