/*
 * Stand-in for the rest of the Unity engine the game calls: math types, time, input (touches fed
 * by the start program), PlayerPrefs kept in a file, Application, the Animator's bookkeeping
 * (states, tags, clip lengths and their animation events given as data), and components that
 * have no behaviour here (colliders, renderers, particles, cameras). Nothing is rendered, no
 * physics is simulated and no sound is played.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public void Normalize() { float m = magnitude; if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            if (m <= maxDistanceDelta || m == 0f) return target;
            return current + d * (maxDistanceDelta / m);
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static bool operator ==(Vector3 lhs, Vector3 rhs) { return (lhs - rhs).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 lhs, Vector3 rhs) { return !(lhs == rhs); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
    }

    /// <summary>Kept as Euler angles: the stand-in never composes rotations.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
        public static Quaternion Euler(Vector3 e) { return new Quaternion { eulerAngles = e }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
        public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
    }

    public static class Random
    {
        public static float Range(float min, float max) { return min + (float)Engine.Random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : Engine.Random.Next(min, max); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public static class Time
    {
        public static float time, deltaTime, unscaledTime;
        public static float timeScale = 1f;
        /// <summary>
        /// Unity's realtimeSinceStartup counts real wall-clock seconds, but this stub returns the
        /// simulated unscaled clock that only Advance moves.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        internal static void Advance(float step)
        {
            unscaledTime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = unscaledTime = 0; timeScale = 1f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always reports Android, whatever the program runs on, whereas Unity reports the actual
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string identifier = "com.example.fightgame";
        public static string productName = "Fight Game";
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Only prints the link, where Unity would open it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[Phone] open " + url); }
        /// <summary>
        /// Only prints and lets the program go on running, where Unity would close the player.
        /// </summary>
        public static void Quit() { Engine.Print("[Phone] quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed width, whereas Unity returns the real screen's width in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
    }

    public enum KeyCode { A, D, Q, S }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    /// <summary>One finger, fed by the start program: each queued step is one frame's touch.</summary>
    public static class Input
    {
        static readonly Queue<Touch?> queued = new Queue<Touch?>();
        static Touch? current;
        static Vector3 lastPosition;

        public static void Feed(TouchPhase phase, float x, float y) { queued.Enqueue(new Touch { phase = phase, position = new Vector2(x, y) }); }
        public static bool Busy { get { return queued.Count > 0 || (current.HasValue && current.Value.phase != TouchPhase.Ended); } }

        internal static void NextFrame()
        {
            current = queued.Count > 0 ? queued.Dequeue() : null;
            if (current.HasValue) lastPosition = current.Value.position;
        }
        internal static void Reset() { queued.Clear(); current = null; lastPosition = Vector3.zero; }

        public static Touch[] touches { get { return current.HasValue ? new[] { current.Value } : new Touch[0]; } }
        /// <summary>
        /// The index is ignored and the one current touch is returned. Reading Value with no touch
        /// present throws InvalidOperationException.
        /// </summary>
        public static Touch GetTouch(int index) { return current.Value; }
        public static Vector3 mousePosition { get { return lastPosition; } }
        public static bool GetMouseButtonDown(int button) { return current.HasValue && current.Value.phase == TouchPhase.Began; }
        public static bool GetMouseButtonUp(int button) { return current.HasValue && current.Value.phase == TouchPhase.Ended; }
        /// <summary>
        /// The button number is ignored, unlike Unity, and it stays true on the frame whose touch
        /// has ended.
        /// </summary>
        public static bool GetMouseButton(int button) { return current.HasValue; }
        /// <summary>
        /// Always false in this stub, while Unity reports the keyboard.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    /// <summary>Kept in PlayerPrefs.txt in the data folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string folder = "playerdata";

        public static string DataFolder
        {
            get { return folder; }
            set { folder = value; values = null; }
        }

        static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = Unescape(p[2]);
                        values[Unescape(p[0])] = p[1] == "i" ? int.Parse(v) : (object)v;
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        public static void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "i" : "s") + "\t" + Escape(kv.Value.ToString())));
        }

        static void Set(string key, object value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            Values[key] = value;
            // Unity keeps changes in memory until Save is called, but here each Set rewrites the
            // whole file at once.
            Save();
        }

        public static bool HasKey(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            return Values.ContainsKey(key);
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return HasKey(key) && Values[key] is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return HasKey(key) && Values[key] is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
    }

    /// <summary>
    /// Always 0, whereas Unity returns a bitmask of the named layers.
    /// </summary>
    public struct LayerMask { public static int GetMask(params string[] layerNames) { return 0; } }

    public struct RaycastHit { public Collider collider { get { return null; } } }

    /// <summary>No physics is simulated: rays hit nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP GET, run in the background; a coroutine that yields it waits until it is done.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> task;
        public WWW(string url) { task = client.GetStringAsync(url); }
        public bool isDone { get { return task.IsCompleted; } }
        public string text { get { return task.Status == TaskStatus.RanToCompletion ? task.Result : ""; } }
        public string error
        {
            get
            {
                if (!task.IsCompleted) return null;
                return task.IsFaulted ? (task.Exception.InnerException ?? task.Exception).Message : task.IsCanceled ? "timed out" : null;
            }
        }
    }

    public class Sprite : Object { }
    /// <summary>
    /// Copies only the name, unlike Unity, which copies the shader properties of the other
    /// material.
    /// </summary>
    public class Material : Object { public void CopyPropertiesFromMaterial(Material mat) { name = mat.name; } }
    public class Collider : Component { }
    public class Rigidbody : Component { }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
        }
    }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
        /// <summary>
        /// Returns the position unchanged, whereas Unity projects screen coordinates into the
        /// world.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    /// <summary>Plays nothing; counts as alive for <see cref="duration"/> seconds after it is made or played.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float started = Time.time;
        public void Play() { started = Time.time; }
        public bool IsAlive(bool withChildren) { return Time.time - started < duration; }
    }

    /// <summary>What an animator controller would hold: per state its tag, clip length and the
    /// animation events sent when the clip ends.</summary>
    public class AnimatorState
    {
        public string tag = "";
        public float length = 1f;
        public string[] events = new string[0];
    }

    public class AnimatorData
    {
        public string idle = "Idle";
        public Dictionary<string, AnimatorState> states = new Dictionary<string, AnimatorState>();
    }

    public struct AnimatorStateInfo
    {
        internal string name, tagName;
        public bool IsTag(string tag) { return tagName == tag; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Raised when a state is entered (the start delivers an attack's contacts from here).</summary>
        public static Action<Animator, string> StateEntered;
        public AnimatorData controller;
        public bool applyRootMotion;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        string state;
        float stateTime;

        public string CurrentState { get { return state ?? controller?.idle ?? "Idle"; } }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }

        public void SetTrigger(string name)
        {
            // Unity treats a trigger as a parameter consumed by the controller's transitions, but
            // here the trigger's name becomes the current state at once and restarts its clock.
            state = name;
            stateTime = 0;
            StateEntered?.Invoke(this, name);
        }

        AnimatorState Current { get { return state != null && controller != null && controller.states.TryGetValue(state, out AnimatorState s) ? s : null; } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The layer index is ignored, since this stub keeps a single state.
            return new AnimatorStateInfo { name = CurrentState, tagName = Current?.tag ?? "" };
        }

        void Update()
        {
            if (state == null) return;
            stateTime += Time.deltaTime;
            AnimatorState s = Current;
            if (stateTime < (s?.length ?? 1f)) return;
            state = null;
            if (s != null) foreach (string e in s.events) gameObject.SendMessage(e);
        }
    }
}
