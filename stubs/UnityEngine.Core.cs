// Stand-in for the Unity engine's object model, not a rebuild of Unity: only what src/, stubs/
// and example/ call. Objects, components, activation order, Invoke, coroutines, scene loading and
// the frame loop that the host (example/) drives with EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Clones a GameObject with its children and components; fields pointing inside the
        /// original point at the clone's own parts. The clone is live in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, map);
            foreach (var pair in map)
                if (pair.Value is Component comp && comp is not Transform)
                    comp.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            EngineLoop.Activate(copy);
            return (T)map[original];
        }

        /// <summary>
        /// Destroy acts at once here. The object is marked gone and leaves the scene lists within
        /// this call, and no OnDestroy is sent. Unity instead delays destruction until the end of
        /// the current frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            GameObject go = o as GameObject;
            if (go == null) { ((Component)o).gameObject.RemoveComponent((Component)o); return; }
            go.DestroyTree();
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.keep = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true, keep, asset;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            EngineLoop.objects.Add(this);
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }

        public bool activeSelf => activeFlag;
        public bool activeInHierarchy => activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            if (activeFlag == value || destroyed) return;
            bool was = activeInHierarchy;
            if (!value && was) EngineLoop.Disable(this);
            activeFlag = value;
            if (value && !was && activeInHierarchy) EngineLoop.Activate(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy && !asset && !EngineLoop.loading) EngineLoop.Wake(c);
            return c;
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        internal void RemoveComponent(Component c)
        {
            if (activeInHierarchy && c is Behaviour b && b.enabled && c.awoken) EngineLoop.Call(c, "OnDisable");
            c.destroyed = true;
            components.Remove(c);
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

        internal void DestroyTree()
        {
            if (activeInHierarchy) EngineLoop.Disable(this);
            transform.SetParent(null);
            foreach (GameObject g in Tree().ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                EngineLoop.objects.Remove(g);
            }
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeFlag = activeFlag };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            copy.transform.SetParent(parent);
            foreach (Component c in components.Where(c => c is not Transform))
            {
                Component cc = c.Copy();
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }

        public static GameObject Find(string name) => EngineLoop.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            // MemberwiseClone makes a shallow copy, so a field holding a list or other reference
            // object is shared by the original and the clone. Remap only redirects fields that
            // point into the cloned tree and replaces Object arrays holding parts of it. Unity's
            // Instantiate gives the clone its own copy of serialized lists and arrays.
            var c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
        }

        /// <summary>Points the copied fields that refer to the original tree at the clone's parts.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
                    else if (v is Object[] arr && arr.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(this, copy);
                    }
                }
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.activeInHierarchy && awoken) EngineLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add(new EngineLoop.Pending(this, methodName, EngineLoop.now + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            EngineLoop.Resume(co);
            return co;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Vector3 pos, euler;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => pos;
            set { Vector3 delta = value - pos; foreach (GameObject g in gameObject.Tree()) g.transform.pos += delta; }
        }
        public Vector3 eulerAngles { get => euler; set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        public Quaternion rotation { get => Quaternion.Euler(euler.x, euler.y, euler.z); set => eulerAngles = value.eulerAngles; }

        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        public Vector3 forward
        {
            get
            {
                float x = euler.x * Mathf.Deg2Rad, y = euler.y * Mathf.Deg2Rad;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }
        /// <summary>
        /// Only the yaw is used, so pitch (x) and roll (z) never tilt this vector, whereas in Unity
        /// transform.right follows the full rotation, roll included.
        /// </summary>
        public Vector3 right { get { float y = euler.y * Mathf.Deg2Rad; return new Vector3(MathF.Cos(y), 0, -MathF.Sin(y)); } }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - pos;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0) return;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, flat) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, euler.z);
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public override string ToString() => gameObject.name + " at " + pos;

        internal void CopyFrom(Transform t) { pos = t.pos; euler = t.euler; localScale = t.localScale; }
    }

    public class RectTransform : Transform { }

    /// <summary>The host's frame loop: fixed steps of 0.02 s, each running new Starts, FixedUpdate,
    /// the physics step, Update, due Invokes and coroutines, then a pending scene load.</summary>
    public static class EngineLoop
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double now;
        internal static bool loading;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal record Pending(MonoBehaviour owner, string method, double due);

        /// <summary>The objects of the scene (kept ones included, prefabs left out), in creation order.</summary>
        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.asset).ToList();

        /// <summary>Removes every object, kept ones included, and all pending work: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Live().Where(g => g.transform.parent == null)) g.DestroyTree();
            objects.Clear(); invokes.Clear(); coroutines.Clear();
            now = 0; pendingScene = null;
        }

        /// <summary>Takes a built object out of the scene, to be cloned by Instantiate.</summary>
        public static void KeepAsPrefab(GameObject prefab)
        {
            foreach (GameObject g in prefab.Tree()) g.asset = true;
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / Step)); i < n; i++) Frame();
        }

        public static void Frame()
        {
            now += Step;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Call(b, "FixedUpdate");
            Physics.Simulate(Step);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Running(b)) Call(b, "Update");
            foreach (Pending p in invokes.Where(p => p.due <= now + 1e-6).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                if (p.owner) Call(p.owner, p.method);
            }
            foreach (Coroutine co in coroutines.Where(c => c.due <= now + 1e-6).ToList())
            {
                coroutines.Remove(co);
                Resume(co);
            }
            if (pendingScene != null) LoadPending();
        }

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Running(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Resume(Coroutine co)
        {
            if (!co.owner || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext()) return;
            // A wait counts from when it was due, so the waits of a routine add up without drift.
            co.due = co.routine.Current is WaitForSeconds w ? (co.due > 0 ? co.due : now) + w.seconds : now + Step;
            coroutines.Add(co);
        }

        static void LoadPending()
        {
            string scene = pendingScene;
            pendingScene = null;
            List<GameObject> leaving = Live().Where(g => g.transform.parent == null && !g.keep).ToList();
            foreach (GameObject g in leaving) g.DestroyTree();
            int first = objects.Count;
            loading = true;
            try { SceneManager.Loaded(scene); }
            finally { loading = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.transform.parent == null) Activate(g);
            Console.WriteLine("[scene] " + scene + " loaded");
        }

        /// <summary>Awake (first time) and OnEnable down through the active part of a tree.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.asset || loading || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform.children.ToList())
                if (!go.destroyed) Activate(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (!c.destroyed && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        /// <summary>OnDisable down through the active part of a tree that is about to go.</summary>
        internal static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToList())
                if (c is Behaviour b && b.enabled && c.awoken) Call(c, "OnDisable");
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Disable(child.gameObject);
        }

        /// <summary>Calls a message method by name, also private and declared on a base class.</summary>
        internal static void Call(Component c, string method, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[(type, method)] = m;
            }
            if (m == null) return;
            // An exception thrown by the called method is rethrown to the caller, so it stops the
            // rest of Frame. Unity instead logs an exception from a message method and goes on
            // with the other scripts.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => EngineLoop.pendingScene = sceneName;
        public static Scene GetActiveScene() => active;

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.Purchasing { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.EventSystems { }
