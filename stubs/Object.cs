// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, ScriptableObject, Transform): only the members the game's scripts call.
// Objects live in Engine's list; messages are sent by Engine (see Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, null, null, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Clone(original, position, rotation, parent); }
        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dont_destroy = true;
        }
    }

    /// <summary>
    /// ScriptableObject.CreateInstance here needs a public parameterless constructor and simply
    /// runs it, unlike Unity, which has no new() constraint and also calls the instance's Awake and
    /// OnEnable.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self = true;
        internal bool dont_destroy;
        public string tag = "Untagged";
        public int layer;
        internal Transform transform_;
        public Transform transform { get { return transform_; } }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform_ = (Transform)Attach(typeof(RectTransform).IsAssignableFrom(types.FirstOrDefault() ?? typeof(object)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type t in types.Skip(types.Length > 0 && typeof(Transform).IsAssignableFrom(types[0]) ? 1 : 0)) AddComponent(t);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = Attach((Component)Activator.CreateInstance(t, true));
            if (activeInHierarchy) Engine.Awake(c);
            return c;
        }

        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy { get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active_self == value) return;
            active_self = value;
            if (value && activeInHierarchy) Engine.AwakeTree(this);
        }
        public bool CompareTag(string t) { return tag == t; }

        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in transform.Tree()) if (g.activeInHierarchy) { T c = g.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return transform.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                GameObject root = Engine.objects.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && !g.destroyed);
                Transform t = root?.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.children.FirstOrDefault(c => c.gameObject.name == parts[i]);
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return Engine.objects.FirstOrDefault(g => g.name == name && !g.destroyed && g.activeInHierarchy);
        }
        /// <summary>
        /// A tag nobody defined simply matches no object here, so the Find methods give null or an
        /// empty array, unlike Unity, which throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && !g.destroyed && g.activeInHierarchy); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && !g.destroyed && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain field in this stub, so setting it sends no OnEnable or OnDisable,
        /// unlike Unity, where enabled is a property that does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + time }); }
    }

    /// <summary>
    /// This Coroutine does not derive from YieldInstruction, unlike Unity's, so code that treats a
    /// Coroutine as a YieldInstruction will not compile against this stub.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float wait_until;
        internal bool done;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Vector3 e = eulerAngles;
            if (parent_ != null) parent_.children.Remove(this);
            parent_ = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; eulerAngles = e; }
        }
        public Transform root { get { return parent_ == null ? this : parent_.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/')) { t = t?.children.FirstOrDefault(c => c.gameObject.name == part); }
            return t;
        }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        internal IEnumerable<GameObject> Tree()
        {
            yield return gameObject;
            foreach (Transform c in children.ToList()) foreach (GameObject g in c.Tree()) yield return g;
        }

        public Vector3 lossyScale
        {
            get { Vector3 s = parent_ == null ? Vector3.one : parent_.lossyScale; return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z); }
        }
        // 2D: a parent's z rotation and scale carry its children around it.
        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
            set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector2 r = Vector2.Rotate(new Vector2(p.x * s.x, p.y * s.y), eulerAngles.z);
            Vector3 o = position;
            return new Vector3(o.x + r.x, o.y + r.y, o.z + p.z);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 o = position, s = lossyScale;
            Vector2 r = Vector2.Rotate(new Vector2(p.x - o.x, p.y - o.y), -eulerAngles.z);
            return new Vector3(s.x == 0 ? 0 : r.x / s.x, s.y == 0 ? 0 : r.y / s.y, p.z - o.z);
        }
        public Vector3 eulerAngles
        {
            get { return parent_ == null ? localEulerAngles : Vector3.Wrap(parent_.eulerAngles + localEulerAngles); }
            set { localEulerAngles = Vector3.Wrap(parent_ == null ? value : value - parent_.eulerAngles); }
        }
        public Quaternion rotation
        {
            get { return new Quaternion { euler = eulerAngles }; }
            set { eulerAngles = value.euler; }
        }
        /// <summary>
        /// right and up use only the z angle, so any x or y rotation is ignored, unlike Unity,
        /// which applies the full 3D rotation.
        /// </summary>
        public Vector3 right { get { Vector2 r = Vector2.Rotate(Vector2.right, eulerAngles.z); return new Vector3(r.x, r.y, 0); } }
        public Vector3 up { get { Vector2 r = Vector2.Rotate(Vector2.up, eulerAngles.z); return new Vector3(r.x, r.y, 0); } }

        public void Translate(Vector3 v) { Translate(v, Space.Self); }
        public void Translate(Vector3 v, Space space)
        {
            if (space == Space.World) { position += v; return; }
            Vector2 r = Vector2.Rotate(new Vector2(v.x, v.y), eulerAngles.z);
            position += new Vector3(r.x, r.y, v.z);
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        /// <summary>
        /// The space argument is ignored and the angles are always added to the local angles,
        /// unlike Unity, where Space.World turns the object about the world axes.
        /// </summary>
        public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 e) { localEulerAngles = Vector3.Wrap(localEulerAngles + e); }
        public void Rotate(Vector3 e, Space space) { Rotate(e); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        // UI: the anchored position is the local position in the canvas's pixels.
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type type; public RequireComponent(Type t) { type = t; } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenu : Attribute { public string fileName; public string menuName; }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
}
