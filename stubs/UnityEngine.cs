// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI and
// UnityEngine.EventSystems), not the engine itself: objects, components, the script lifecycle,
// coroutines, scenes, PlayerPrefs and input are kept as plain state, and nothing is drawn.
// Player, at the end, is the host's side: it builds scenes, steps frames and taps objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        // Unity's rule: a destroyed object compares equal to null.
        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroys a GameObject and its children at once and does nothing for a component; Unity
        /// defers destruction to the end of the frame and removes a component that is passed to it.
        /// </summary>
        public static void Destroy(Object o) => (o as GameObject)?.DestroyTree();

        /// <summary>
        /// Marks the root of the object's hierarchy as kept even when the object is a child; Unity
        /// acts only on root objects and warns for any other.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (!IsNull(go)) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool self = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => !destroyed && self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Engine.Added(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // A name with '/' is a path: each part names the parent of the next.
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return all.FirstOrDefault(g => g.activeInHierarchy && At(g, path, path.Length - 1));
        }

        static bool At(GameObject g, string[] path, int i) =>
            g.name == path[i] && (i == 0 || g.transform.parent != null && At(g.transform.parent.gameObject, path, i - 1));

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Send(this, methodName, value))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            bool active = activeInHierarchy;
            foreach (var m in components.OfType<MonoBehaviour>().ToArray())
            {
                if (active && m.awoken && m.enabled) Engine.Call(m, "OnDisable");
                if (m.awoken) Engine.Call(m, "OnDestroy");
            }
            foreach (var c in components) c.destroyed = true;
            destroyed = true;
            transform.parent?.children.Remove(transform);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        // Rotation and scale do not move children: a world position is the parent's plus the local one.
        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                var world = position;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => _parent is null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Adds the angles straight onto the stored Euler angles, with no normalising and no
        /// local-space quaternion rotation as Unity's Rotate applies.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Toggled();
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
        internal virtual void Toggled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(Engine.Call(this, methodName) as IEnumerator);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.repeats.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.now + time, rate = repeatRate });
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double at;
        internal long frame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The frame loop: lifecycle calls, coroutines, InvokeRepeating, scene loads.</summary>
    internal static class Engine
    {
        internal class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Repeat> repeats = new List<Repeat>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int active = -1, pending = -1;
        internal static long frame;
        static bool building;

        static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[(type, name, args)] = found;
        }

        // Calls a script's method by name, as Unity does for messages; an exception is logged, as Unity does.
        internal static object Call(MonoBehaviour m, string name, object arg = null)
        {
            var method = (arg == null ? null : Method(m.GetType(), name, 1)) ?? Method(m.GetType(), name, 0);
            if (method == null) return null;
            object result = null;
            Guard(() => result = method.Invoke(m, method.GetParameters().Length == 1 ? new[] { arg } : null));
            return result;
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return true;
            bool found = false;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if ((arg == null || Method(m.GetType(), name, 1) == null) && Method(m.GetType(), name, 0) == null) continue;
                found = true;
                if (Call(m, name, arg) is IEnumerator routine) m.StartCoroutine(routine);
            }
            return found;
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour m)) return;
            behaviours.Add(m);
            if (building) built.Add(m);
            else if (m.gameObject.activeInHierarchy) Wake(m);
        }

        static void Wake(MonoBehaviour m)
        {
            m.awoken = true;
            Call(m, "Awake");
            if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (nowActive && !m.awoken) Wake(m);
                else if (m.awoken && m.enabled) Call(m, nowActive ? "OnEnable" : "OnDisable");
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
            if (!nowActive) Prune();
        }

        // Coroutines and repeats end with their object's deactivation or destruction.
        internal static void Prune()
        {
            coroutines.RemoveAll(c => c.done || !c.owner.gameObject.activeInHierarchy);
            repeats.RemoveAll(r => r.owner == null);
            behaviours.RemoveAll(b => b == null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { c.done = true; return; }
            if (c.routine.Current is WaitForSeconds w) { c.at = Time.now + w.seconds; c.frame = 0; }
            else { c.at = 0; c.frame = frame + 1; }
        }

        internal static void Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it is not in the build settings");
            else pending = index;
        }

        internal static void Load(string name)
        {
            int index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pending = index;
        }

        static void ApplyLoad()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (var go in GameObject.all.Where(g => g.transform.parent is null && !g.keep).ToArray()) go.DestroyTree();
            built.Clear();
            building = true;
            try { scenes[active].build(); }
            finally { building = false; }
            foreach (var m in built.ToArray())
                if (m != null && !m.awoken && m.gameObject.activeInHierarchy) Wake(m);
        }

        internal static void Frame()
        {
            ApplyLoad();
            frame++;
            Time.deltaTime = Time.timeScale / 30f;
            Time.now += Time.deltaTime;
            foreach (var m in behaviours.ToArray())
                if (m != null && m.awoken && !m.started && m.enabled && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
                }
            foreach (var m in behaviours.ToArray())
                if (m != null && m.started && m.enabled && m.gameObject.activeInHierarchy) Call(m, "Update");
            foreach (var r in repeats.ToArray())
                while (r.owner != null && r.owner.gameObject.activeInHierarchy && Time.now >= r.next - 1e-5)
                {
                    r.next += Math.Max(r.rate, 1e-3);
                    Call(r.owner, r.method);
                }
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.owner != null && c.owner.gameObject.activeInHierarchy && frame >= c.frame && Time.now >= c.at - 1e-5)
                    Resume(c);
            DG.Tweening.Tweener.StepAll(Time.deltaTime);
            foreach (var cam in GameObject.all.Where(g => g.activeInHierarchy && g.GetComponent<Camera>()?.enabled == true).ToArray())
                foreach (var m in cam.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray()) Call(m, "OnPostRender");
            Prune();
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        /// <summary>
        /// Each frame sets this to a fixed timeScale/30, unlike Unity, where deltaTime is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this run only; Unity writes PlayerPrefs to storage, so they
        /// outlast the process.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouse;
        public static Vector3 mousePosition { get; internal set; }
        internal static readonly Dictionary<KeyCode, long> pressedAt = new Dictionary<KeyCode, long>();
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && pressedAt[key] == Engine.frame;
        public static bool GetMouseButton(int button) => button == 0 && mouse;
        internal static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public enum ScreenOrientation { Landscape, LandscapeLeft }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480 screen that can be assigned here, unlike Unity, where width and
        /// height are read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>
        /// The float result never reaches max here, while Unity's float Range can return max
        /// itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        static void Write(string line)
        {
            Player.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.active;
        public static void LoadLevel(int index) => Engine.Load(index);
        public static void LoadLevel(string name) => Engine.Load(name);

        // The browser is a host: the address is kept and printed.
        public static void OpenURL(string url)
        {
            Player.OpenedUrls.Add(url);
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Resources
    {
        // Art is not shipped: a blank Sprite named after the path's last part stands in for it.
        public static T Load<T>(string path) where T : Object =>
            new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) } as T;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HideInInspector : Attribute { }

    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public enum RenderTextureFormat { ARGB32 }
    public enum TextureWrapMode { Clamp }
    public enum FilterMode { Bilinear }

    public class RenderTexture : Texture
    {
        public int anisoLevel;
        public TextureWrapMode wrapMode;
        public FilterMode filterMode;
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Texture mainTexture;
        public int passCount = 1;
        public bool SetPass(int pass) => pass < passCount;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>
        /// isPlaying stays true after Play until Stop or disabling, since no clip ever ends; in
        /// Unity it turns false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (enabled) isPlaying = true;
            else Debug.LogWarning("Can not play a disabled audio source");
        }

        public void Stop() => isPlaying = false;
        internal override void Toggled() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Likewise playing lasts until Stop, whereas Unity's system stops by itself once a
        /// non-looping run has ended.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                                               .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Orthographic: the height in pixels of the target texture, else of the screen, spans twice
        // orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float w = targetTexture?.width ?? Screen.width, h = targetTexture?.height ?? Screen.height;
            float unit = 2f * orthographicSize / h;
            var c = transform.position;
            return new Vector3(c.x + (p.x - w / 2f) * unit, c.y + (p.y - h / 2f) * unit, c.z + p.z);
        }
    }

    // A renderer: not rebuilt. The quads drawn between Begin(QUADS) and End are kept, four vertices each.
    public static class GL
    {
        public const int QUADS = 7;
        public static readonly List<Vector3[]> Quads = new List<Vector3[]>();
        static List<Vector3> open;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Color(Color c) { }
        public static void TexCoord2(float x, float y) { }
        public static void Begin(int mode) => open = mode == QUADS ? new List<Vector3>() : null;
        public static void Vertex3(float x, float y, float z) => open?.Add(new Vector3(x, y, z));

        public static void End()
        {
            for (int i = 0; open != null && i + 4 <= open.Count; i += 4) Quads.Add(open.GetRange(i, 4).ToArray());
            open = null;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color blue => new Color(0, 0, 1);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float xMin => x;
        public float yMin => y;
        public float xMax => x + width;
        public float yMax => y + height;
        public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
    }

    /// <summary>The host's side: the scene list, the clock, taps and presses, and what was logged.</summary>
    public static class Player
    {
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> AndroidCalls = new List<string>();

        public static void AddScene(string name, Action build) => Engine.scenes.Add((name, build));

        /// <summary>Steps frames of 1/30 s of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 30); i < n; i++) Engine.Frame();
        }

        static bool Touchable(GameObject go) => go.activeInHierarchy &&
            go.components.Any(c => c is Collider k && k.enabled || c is Collider2D k2 && k2.enabled);

        /// <summary>A tap: OnMouseDown, only on an active object with an enabled collider.</summary>
        public static void Tap(GameObject go)
        {
            if (Touchable(go)) Engine.Send(go, "OnMouseDown", null);
        }

        /// <summary>A drag through the given screen points, a frame each, then the release.</summary>
        public static void Drag(GameObject go, params Vector3[] screenPoints)
        {
            if (!Touchable(go)) return;
            Engine.Send(go, "OnMouseDown", null);
            Input.mouse = true;
            foreach (var p in screenPoints)
            {
                Input.mousePosition = p;
                Engine.Send(go, "OnMouseDrag", null);
                Engine.Frame();
            }
            Input.mouse = false;
            Engine.Send(go, "OnMouseUp", null);
        }

        /// <summary>A button's press: its message goes to target only while the button, and its collider if it has one, is enabled.</summary>
        public static void Press(GameObject button, GameObject target, string message, object arg = null)
        {
            var tk = button.GetComponent<tk2dButton>();
            var ui = button.GetComponent<UI.Button>();
            var hit = button.GetComponent<Collider>();
            if (!button.activeInHierarchy || tk != null && !tk.enabled || ui != null && !ui.enabled || hit != null && !hit.enabled) return;
            if (ui != null) EventSystems.EventSystem.current.currentSelectedGameObject = button;
            target.SendMessage(message, arg);
        }

        /// <summary>Holds or releases a key; GetKeyDown sees a press on the next frame alone.</summary>
        public static void Key(KeyCode key, bool down)
        {
            if (!down) Input.keys.Remove(key);
            else if (Input.keys.Add(key)) Input.pressedAt[key] = Engine.frame + 1;
        }

        public static void Mouse(bool down, Vector3 position)
        {
            Input.mouse = down;
            Input.mousePosition = position;
        }

        /// <summary>Holds a finger at each screen point (none lifts them all); the first is also reported as the mouse.</summary>
        public static void Touch(params Vector2[] points)
        {
            Input.touches.Clear();
            foreach (var p in points) Input.touches.Add(new Touch { position = p });
            Mouse(points.Length > 0, points.Length > 0 ? points[0] : Input.mousePosition);
        }

        /// <summary>Destroys every object and clears the build list, PlayerPrefs, logs, tweens and calls.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.Where(g => g.transform.parent is null).ToArray()) go.DestroyTree();
            Engine.scenes.Clear();
            Engine.coroutines.Clear();
            Engine.repeats.Clear();
            Engine.behaviours.Clear();
            Engine.active = Engine.pending = -1;
            DG.Tweening.Tweener.all.Clear();
            PlayerPrefs.DeleteAll();
            Log.Clear();
            OpenedUrls.Clear();
            AndroidCalls.Clear();
            GL.Quads.Clear();
            Input.keys.Clear();
            Input.touches.Clear();
            Input.mouse = false;
            Time.now = 0;
            Time.timeScale = 1f;
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing and just queues the load for the next frame; Unity's returns an
        /// AsyncOperation to follow the load's progress.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Engine.Load(sceneName);
        public static void LoadSceneAsync(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { name = Engine.active < 0 ? "" : Engine.scenes[Engine.active].name };
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    /// <summary>
    /// An empty component with no onClick, unlike Unity's Button; a press reaches its target only
    /// through Player.Press.
    /// </summary>
    public class Button : MonoBehaviour { }

    public class ScrollRect : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// One shared object exists even with no EventSystem in any scene; in Unity, current is the
        /// active EventSystem component, and null when there is none.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
