// Stand-in for the Unity engine's player loop (not part of Unity's API): the host (example/ or a
// test) registers a scene builder, loads a scene and runs frames. One frame here is one 0.02 s
// physics step: Start, FixedUpdate, 2D physics and its messages, Update, coroutines and Invoke,
// then the frame's Destroy calls and scene load take effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frame loop that the host drives. Build and LoadPending make a scene's objects and
    /// send Awake only once building ends. Step runs one fixed-length frame. Send finds a message
    /// by name and argument count through a per-type cache and records script exceptions in Errors.
    /// Clone copies an object tree and points references inside it at the copies. Destroy only
    /// queues an object, and DestroyNow takes effect at the frame's end.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pending_scene;
        static bool building;

        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

        /// <summary>The scenes by build index; a scene loaded by a name outside this list has index -1.</summary>
        public static List<string> SceneNames = new List<string>();
        /// <summary>Makes the named scene's objects; set by the host.</summary>
        public static Action<string> BuildScene;
        /// <summary>Exceptions thrown by scripts' messages, as Unity's console would show them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;

        /// <summary>Destroys every object and clears the loop, time and input (between tests).</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); Errors.Clear();
            pending_scene = null; QuitRequested = false;
            Time.timeScale = 1; Time.time = 0;
            SceneManager.active = new Scene();
            Input.Reset();
            Physics2D.contacts.Clear();
        }

        /// <summary>Builds objects as a scene file would: no Awake until the builder has finished.</summary>
        public static void Build(Action make)
        {
            bool was = building;
            building = true;
            int from = objects.Count;
            try { make(); }
            finally { building = was; }
            if (!was) foreach (GameObject g in objects.Skip(from).ToList()) if (g.activeInHierarchy && !g.destroyed) Awake(g);
        }

        /// <summary>Takes a built object out of the scene as a prefab asset: it is found by no lookup and gets no message.</summary>
        public static GameObject Prefab(GameObject g)
        {
            foreach (GameObject o in g.transform.Tree()) objects.Remove(o);
            g.dont_destroy = true;
            return g;
        }

        /// <summary>Every live object, in the order they were made (prefabs aside).</summary>
        public static List<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }

        /// <summary>Host: the program is closing; every live script gets OnApplicationQuit, as Unity sends it.</summary>
        public static void ApplicationQuit()
        {
            foreach (MonoBehaviour m in Live().ToList()) if (Live(m)) Send(m, "OnApplicationQuit");
        }

        public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Step(); }

        public static void Step()
        {
            if (pending_scene != null) LoadPending();
            Input.BeginFrame();
            // Engine itself sends no OnEnable or OnDisable, which Unity sends when a script or its
            // object is enabled or disabled.
            foreach (MonoBehaviour m in Live().ToList()) if (!m.started && Live(m)) { m.started = true; Send(m, "Start"); }
            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate and one physics step run per frame, where Unity runs as
                // many fixed steps as real time calls for, from zero to several.
                foreach (MonoBehaviour m in Live().ToList()) if (m.started && Live(m)) Send(m, "FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime * Time.timeScale);
                Time.time += Time.fixedDeltaTime * Time.timeScale;
            }
            foreach (MonoBehaviour m in Live().ToList()) if (m.started && Live(m)) Send(m, "Update");
            // A coroutine whose script is disabled or whose object is inactive pauses here and
            // resumes once it is live again. In Unity, disabling the script leaves the coroutine
            // running, and deactivating the object stops it for good.
            foreach (Coroutine c in coroutines.ToList()) if (Live(c.owner) && Time.time >= c.wait_until) Advance(c);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pending_scene != null) LoadPending();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components.ToList()) if (c is MonoBehaviour m && m.awoken) yield return m;
        }
        static bool Live(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.destroyed; }

        static void LoadPending()
        {
            string name = pending_scene;
            pending_scene = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.dont_destroy).ToList()) DestroyNow(g);
            Physics2D.contacts.Clear();
            SceneManager.active = new Scene { name = name, buildIndex = SceneNames.IndexOf(name) };
            if (BuildScene != null) Build(() => BuildScene(name));
        }

        internal static void Awake(GameObject g)
        {
            foreach (Component c in g.components.ToList()) if (!c.destroyed) Awake(c);
        }
        internal static void Awake(Component c)
        {
            if (building || !(c is MonoBehaviour m) || m.awoken || !objects.Contains(m.gameObject)) return;
            m.awoken = true;
            Send(m, "Awake");
        }
        internal static void AwakeTree(GameObject g)
        {
            foreach (GameObject o in g.transform.Tree()) if (o.activeInHierarchy) Awake(o);
        }

        /// <summary>Calls a script's message by name (public or not, no arguments or the given ones), as Unity does.</summary>
        internal static bool Send(Component c, string method, params object[] args)
        {
            MethodInfo mi = Method(c.GetType(), method, args.Length);
            if (mi == null) return false;
            try
            {
                object r = mi.Invoke(c, args.Length == 0 && mi.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
            return true;
        }
        static MethodInfo Method(Type t, string name, int argc)
        {
            if (methods.TryGetValue((t, name + argc), out MethodInfo mi)) return mi;
            for (Type s = t; s != null && mi == null; s = s.BaseType)
                mi = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
            return methods[(t, name + argc)] = mi;
        }
        internal static void Report(Exception ex)
        {
            Errors.Add(ex);
            Debug.LogException(ex);
        }

        /// <summary>
        /// The first part runs at once even when the owner's object is inactive, where Unity logs
        /// an error and does not start the coroutine.
        /// </summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c)
        {
            try
            {
                while (c.stack.Count > 0)
                {
                    IEnumerator e = c.stack.Peek();
                    if (!e.MoveNext()) { c.stack.Pop(); continue; }
                    if (e.Current is WaitForSeconds w) c.wait_until = Time.time + w.seconds;
                    else if (e.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
                    return;
                }
            }
            catch (Exception ex) { Report(ex); }
            c.done = true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            doomed.Add((obj, Time.time + t));
        }
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (GameObject o in g.transform.Tree().Reverse().ToList())
                {
                    foreach (Component c in o.components.ToList())
                    {
                        if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
                        c.destroyed = true;
                    }
                    o.destroyed = true;
                    objects.Remove(o);
                }
                g.transform.SetParent(null, false);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform this way removes it from its object's component list,
                // where Unity refuses and logs an error.
                if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original is Component comp)
            {
                GameObject g = (GameObject)Clone(comp.gameObject, position, rotation, parent);
                return g.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (!(original is GameObject src))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, map);
            foreach (var pair in map.ToList()) if (pair.Key is Component ck) CopyFields(ck, (Component)pair.Value, map);
            root.name = src.name + "(Clone)";
            root.transform.SetParent(parent, false);
            if (position.HasValue) root.transform.position = position.Value;
            else if (parent != null) root.transform.localPosition = src.transform.localPosition;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (!building && root.activeInHierarchy) AwakeTree(root);
            return root;
        }
        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active_self = src.active_self };
            g.components.Clear();
            map[src] = g;
            foreach (Component c in src.components)
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
                if (c is Transform) g.transform_ = (Transform)n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.parent_ = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        // Unity copies what it serializes: public or [SerializeField] fields of plain values, strings,
        // engine objects (inside the clone: the copies) and arrays or lists of them. Other fields keep
        // the values the new object was made with.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Engine).Assembly;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (t == typeof(Component) || f.Name == "parent_" || f.Name == "children" || f.Name == "components" || f.Name == "awoken" || f.Name == "started" || f.Name == "destroyed") continue;
                    object v = f.GetValue(from);
                    if (Copyable(f.FieldType, engine)) f.SetValue(to, Remap(v, map));
                }
            }
        }
        static bool Copyable(Type t, bool engine)
        {
            if (t.IsArray) return Copyable(t.GetElementType(), engine);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0], engine);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || engine;
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object n) ? n : o;
            if (v is Array a)
            {
                Array c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
                return c;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                IList c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) c.Add(Remap(e, map));
                return c;
            }
            if (v.GetType().Assembly == typeof(Engine).Assembly && !v.GetType().IsValueType && !(v is Delegate))
            {
                object c = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, c, map);
                return c;
            }
            return v;
        }
    }
}
