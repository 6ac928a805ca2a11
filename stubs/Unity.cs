// Stand-in for the Unity engine (UnityEngine), not a rebuild of it: only the members that the
// game's scripts call, written from how they call them, plus Engine, the small frame loop that
// the example host drives. Time is simulated: every frame moves it by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only the name with (Clone), the tag, the position and the rotation are copied, so the
        /// copy has just a transform; Unity clones every component and child of the original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            return copy as T;
        }

        /// <summary>
        /// The object leaves the scene at once, while Unity delays the destruction until after the
        /// current frame's Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            obj.destroyed = true;
            Engine.scene.Remove(obj as GameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only flips the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour script)
                Engine.AddScript(script);
            return component;
        }

        /// <summary>
        /// A tag missing from the tag manager gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;

        // Nothing in the game is placed inside a moved parent, so local and world positions are one.
        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>
        /// Prints a line and plays nothing, where Unity plays the assigned clip.
        /// </summary>
        public void Play() => Engine.Print("sound: " + name + (volume == 0 ? " (muted)" : ""));
        public void Stop() => Engine.Print("sound stopped: " + name);
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static bool operator ==(Vector2 a, Vector2 b) => (Vector3)a == (Vector3)b;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override string ToString() => ((Vector3)this).ToString();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        // As in Unity, two vectors closer than 1e-5 are equal.
        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeTime;
        internal int resumeFrame;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// The pointer starts off the board at (1000, 1000) and moves only through
        /// Engine.PressMouse, not with a real mouse as in Unity.
        /// </summary>
        public static Vector3 mousePosition = new Vector3(1000, 1000, 0);
        internal static KeyCode keyDown;
        internal static bool mouseDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public class Camera
    {
        public static Camera main = new Camera();
        /// <summary>
        /// Returns the screen point unchanged, where Unity projects it through the camera into
        /// world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        // Hits the nearest active tagged piece (an object with a SpriteRenderer) within half a
        // board square; on a tie the one drawn on top.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Direction is ignored and no collider is tested, unlike Unity's Physics2D.Raycast,
            // which hits Collider2D components along the ray.
            GameObject hit = Engine.scene
                .Where(o => o.activeInHierarchy && o.tag != "Untagged" && o.GetComponent<SpriteRenderer>() != null)
                .Where(o => Vector3.Distance(o.transform.position, origin) <= 0.25f)
                .OrderBy(o => Math.Round(Vector3.Distance(o.transform.position, origin), 4))
                .ThenByDescending(o => o.GetComponent<SpriteRenderer>().sortingOrder)
                .FirstOrDefault();
            return new RaycastHit2D { transform = hit?.transform };
        }
    }

    public static class Application
    {
        public static string identifier = "com.example.ludo";
        /// <summary>
        /// Prints the URL and opens nothing; Unity opens it in the browser or a matching app.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("open URL: " + url);

        /// <summary>
        /// Prints and raises quitRequested, which stops Engine.Run; Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Engine.Print("application quit");
            Engine.quitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// The frame loop of the stand-in: scripts get Awake when added, Start before their first
    /// Update, then Update each frame while their object is active; coroutines resume after the
    /// frame's Updates.
    /// </summary>
    public static class Engine
    {
        public const double Step = 1.0 / 30;
        public static TextWriter Out = Console.Out;
        public static double time;
        public static int frame;
        public static bool quitRequested;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<MonoBehaviour, string> lastError = new Dictionary<MonoBehaviour, string>();
        static KeyCode pendingKey;
        static bool pendingMouse;

        public static void Reset()
        {
            scene.Clear();
            scripts.Clear();
            started.Clear();
            coroutines.Clear();
            lastError.Clear();
            time = 0;
            frame = 0;
            quitRequested = false;
            pendingKey = KeyCode.None;
            pendingMouse = false;
            Input.mousePosition = new Vector3(1000, 1000, 0);
        }

        public static void Print(string line) => Out.WriteLine(line);

        /// <summary>A template object for Instantiate: kept out of the scene.</summary>
        public static GameObject Prefab(string name, string tag)
        {
            GameObject prefab = new GameObject(name) { tag = tag };
            scene.Remove(prefab);
            return prefab;
        }

        public static IEnumerable<GameObject> Objects => scene;

        internal static void AddScript(MonoBehaviour script)
        {
            scripts.Add(script);
            Call(script, "Awake");
        }

        public static void PressKey(KeyCode key) => pendingKey = key;

        public static void PressMouse(Vector3 position)
        {
            Input.mousePosition = position;
            pendingMouse = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            Advance(coroutine);
            return coroutine;
        }

        public static void Run(double seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Step - 1e-9);
            for (int i = 0; i < frames && !quitRequested; i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            time = frame * Step;
            Input.keyDown = pendingKey;
            Input.mouseDown = pendingMouse;
            pendingKey = KeyCode.None;
            pendingMouse = false;

            MonoBehaviour[] active = scripts.Where(s => s.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour script in active)
            {
                if (started.Add(script))
                    Call(script, "Start");
            }
            foreach (MonoBehaviour script in active)
            {
                if (script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (frame >= coroutine.resumeFrame && time + 1e-9 >= coroutine.resumeTime)
                {
                    coroutines.Remove(coroutine);
                    Advance(coroutine);
                }
            }
            Input.keyDown = KeyCode.None;
            Input.mouseDown = false;
        }

        static void Advance(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                LogError(coroutine.owner, e);
                return;
            }
            object wait = coroutine.routine.Current;
            coroutine.resumeFrame = frame + 1;
            // Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the next
            // frame after the Updates, while Unity resumes WaitForEndOfFrame at the end of the
            // same frame.
            coroutine.resumeTime = wait is WaitForSeconds seconds ? time + seconds.seconds : 0;
            coroutines.Add(coroutine);
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                info?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                LogError(script, e.InnerException);
            }
        }

        // Logged as Unity does, once while the same error repeats frame after frame.
        static void LogError(MonoBehaviour script, Exception e)
        {
            string text = e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + ")";
            if (lastError.TryGetValue(script, out string last) && last == text)
                return;
            lastError[script] = text;
            Print(text);
        }

        public static void LoadPrefs(string path)
        {
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3)
                    PlayerPrefs.values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        public static void SavePrefs(string path) =>
            File.WriteAllLines(path, PlayerPrefs.values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
    }
}
