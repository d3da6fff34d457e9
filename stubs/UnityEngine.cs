// Stand-in for the Unity engine (UnityEngine): a plain replacement that lets the game's code run
// outside Unity. Objects, components and the hierarchy; the player loop (Awake, Start, Update,
// FixedUpdate, coroutines, Invoke, game time) that a host drives through PlayerLoop; Resources,
// Application, audio and animation objects as data. Only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unlike Unity, which clones any Object and applies the rotation, this stub takes only a
        /// GameObject (any other Object throws at the cast) and ignores the rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = Clone((GameObject)original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                foreach (var f in Fields(c.GetType()))
                    f.SetValue(c, Remap(f.GetValue(c), map));
            copy.transform.localPosition = position;
            return copy;
        }

        static GameObject Clone(GameObject go, Transform parent, Dictionary<object, object> map)
        {
            // The copy keeps the original's name; Unity adds "(Clone)".
            var copy = new GameObject(go.name) { activeSelf = go.activeSelf };
            map[go] = copy;
            map[go.transform] = copy.transform;
            copy.transform.localPosition = go.transform.localPosition;
            copy.transform.localScale = go.transform.localScale;
            foreach (var c in go.components.Skip(1))
            {
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform.parent = parent;
            foreach (var child in go.transform.children.ToList())
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) nl.Add(Remap(e, map));
                return nl;
            }
            return v;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        public override string ToString() => name;
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // Unity calls Awake on a new component at once when its object is active; here it
            // waits for the next Frame.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public IEnumerable<Component> GetComponents() => components;

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
                if (child.gameObject.activeSelf)
                {
                    var found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) return found;
                }
            return default;
        }

        public void SendMessage(string methodName)
        {
            // A method that is missing is skipped silently, unlike Unity, whose default
            // SendMessage logs an error when nothing receives it.
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                PlayerLoop.Call(c, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => mParent;
            // Local position stays as it was, so the world position moves; Unity's parent setter
            // keeps the world position.
            set
            {
                mParent?.children.Remove(this);
                mParent = value;
                mParent?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            // Adds offsets only, with no parent rotation or scale, unlike Unity.
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine();
            co.stack.Push(routine);
            // The coroutine is not tied to its owner: deactivating the object does not stop it, as
            // it does in Unity.
            PlayerLoop.coroutines.Add(co);
            PlayerLoop.Step(co);
            return co;
        }

        public void Invoke(string methodName, float time) =>
            PlayerLoop.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) =>
            PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Log(message?.ToString());
    }

    // Drives the game as the Unity player would; the host calls Frame for each frame.
    public static class PlayerLoop
    {
        public static Action<string> Log = Console.WriteLine;
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static float fixedTime;

        public static void Clear()
        {
            roots.Clear(); coroutines.Clear(); invokes.Clear(); awoken.Clear(); started.Clear();
            Time.time = fixedTime = 0f;
        }

        public static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(object target, string method)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(target, null); }
            catch (Exception e) { LogException(e); }
        }

        static List<MonoBehaviour> Active()
        {
            var list = new List<MonoBehaviour>();
            void Walk(GameObject go)
            {
                if (!go.activeSelf) return;
                list.AddRange(go.components.OfType<MonoBehaviour>().Where(b => b.enabled));
                foreach (var child in go.transform.children.ToList()) Walk(child.gameObject);
            }
            foreach (var root in roots.ToList()) Walk(root);
            return list;
        }

        public static void Frame(float deltaTime)
        {
            // Disabled components get no Awake until they are enabled; Unity calls Awake on them
            // as well.
            foreach (var b in Active()) if (awoken.Add(b)) Call(b, "Awake");
            foreach (var b in Active()) if (started.Add(b)) Call(b, "Start");
            var active = Active();
            Time.deltaTime = deltaTime;
            for (; fixedTime + Time.fixedDeltaTime <= Time.time + deltaTime; fixedTime += Time.fixedDeltaTime)
                foreach (var b in active) Call(b, "FixedUpdate");
            Time.time += deltaTime;
            foreach (var b in active) Call(b, "Update");
            foreach (var co in coroutines.ToList())
                if (!co.done && co.resumeAt <= Time.time) Step(co);
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                Call(inv.target, inv.method);
            }
        }

        internal static void Step(Coroutine co)
        {
            try
            {
                while (co.stack.Count > 0)
                {
                    var top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    switch (top.Current)
                    {
                        case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
                        case IEnumerator inner: co.stack.Push(inner); continue;
                        case Coroutine other: if (!other.done) { co.resumeAt = Time.time; return; } continue;
                        default: co.resumeAt = Time.time + 1e-4f; return;
                    }
                }
            }
            catch (Exception e) { LogException(e); }
            co.done = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.x * v.x + v.y * v.y + v.z * v.z > 1f);
                return v;
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public enum SystemLanguage { English, Korean, Russian, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static Action quitting;
        public static string persistentDataPath { get; set; } = ".";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "en": return SystemLanguage.English;
                    case "ru": return SystemLanguage.Russian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Only runs the quitting handlers; Unity closes the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    // Assets the game loads with Resources.LoadAll; the host registers them by folder.
    public static class Resources
    {
        static readonly List<(string folder, Object asset)> assets = new List<(string, Object)>();
        public static void Add(string folder, Object asset) => assets.Add((folder, asset));
        public static T[] LoadAll<T>(string folder) where T : Object =>
            assets.Where(a => a.folder == folder).Select(a => a.asset).OfType<T>().ToArray();
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never returns to false when the clip ends, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public string playing { get; private set; }
        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : null;
        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: builds the scene of that build index anew.
        public static Action<int> sceneLoader;
        /// <summary>
        /// Builds the scene at once, or does nothing with no loader set; Unity loads the scene at
        /// the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => sceneLoader?.Invoke(sceneBuildIndex);
    }
}
