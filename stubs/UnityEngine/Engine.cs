/*
 * Stand-in for the Unity player's frame loop: keeps every GameObject, wakes and starts
 * behaviours, runs Update, invokes and coroutines on scaled game time, destroys objects at the
 * end of a frame and loads scenes through the builders the start program registers. Nothing
 * waits on the wall clock: each Frame() is a fixed step of game time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float resumeAt;
        internal int resumeFrame;
        internal Func<bool> waitFor;
    }

    public static class Engine
    {
        public const float FrameStep = 1f / 30f;
        public static TextWriter Out = Console.Out;
        public static System.Random Random = new System.Random(1);
        public static int frameCount;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int suspend;
        static string pendingScene;
        internal static string activeScene = "";

        class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

        public static void Print(string line) { Out.WriteLine(line); Out.Flush(); }

        /// <summary>Registers the code that builds a scene's objects, as the scene file would.</summary>
        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Creates objects without waking them; all wake together when the outermost build ends.</summary>
        public static void Build(Action builder)
        {
            suspend++;
            try { builder(); }
            finally { suspend--; }
            if (suspend == 0) WakeAll();
        }

        /// <summary>Loads a scene at the end of the current frame (at once when no frame runs).</summary>
        public static void LoadScene(string name) { pendingScene = name; }

        public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        /// <summary>Clears every object, timer and frame counter, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) MarkDestroyed(g);
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            pendingScene = null; activeScene = ""; frameCount = 0; suspend = 0;
            Time.Reset();
            Input.Reset();
            Random = new System.Random(1);
        }

        /// <summary>Runs one frame: input, Start, Update, LateUpdate, invokes, coroutines, destroys, scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance(FrameStep);
            Input.NextFrame();
            foreach (Behaviour b in behaviours.ToList())
                if (b.awoken && !b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "LateUpdate");
            RunInvokes();
            // Coroutines resume here, after LateUpdate, while Unity resumes yield null and
            // WaitForSeconds after Update but before LateUpdate, so code that relies on that order
            // can see other values.
            RunCoroutines();
            RunDestroys();
            if (pendingScene != null) DoLoadScene();
        }

        /// <summary>Runs frames until the given game time has passed (real frames while time is scaled).</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 0.001);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Loads a pending scene now (used before the first frame).</summary>
        public static void FlushSceneLoad() { if (pendingScene != null) DoLoadScene(); }

        static void DoLoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && !g.persistent) DestroyNow(g);
            // The name is checked only after the current non-persistent roots are destroyed, so an
            // unknown scene leaves just the persistent objects, while Unity reports the error and
            // keeps the current scene.
            if (!scenes.TryGetValue(name, out Action builder))
            {
                Print("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            activeScene = name;
            Print("[Scene] " + name);
            Build(builder);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Track(Behaviour b)
        {
            behaviours.Add(b);
            if (suspend == 0 && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void WakeAll()
        {
            foreach (Behaviour b in behaviours.ToList())
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToList())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (nowActive)
                {
                    if (suspend > 0) continue;
                    if (!b.awoken) Wake(b);
                    else if (b.enabled) Call(b, "OnEnable");
                }
                else if (b.awoken)
                {
                    if (b.enabled) Call(b, "OnDisable");
                    if (b is MonoBehaviour m) { CancelInvokes(m, null); StopCoroutines(m, null); }
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>Calls a message method by name; an exception is printed as Unity's console would and play goes on.</summary>
        internal static void Call(Component target, string name, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                object r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (ArgumentException e) { Report(e); }
        }

        internal static void Report(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim() ?? "";
            Print(e.GetType().Name + ": " + e.Message + " " + at);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(x => x.due).ToList())
            {
                if (!invokes.Contains(i) || i.due > Time.time + 1e-4f) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                if (i.owner && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var co = new Coroutine { owner = owner, methodName = name };
            if (routine == null) { co.done = true; return co; }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)owner && (name == null || c.methodName == name)) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (frameCount < co.resumeFrame || Time.time + 1e-4f < co.resumeAt) continue;
                if (co.waitFor != null && !co.waitFor()) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine co)
        {
            co.waitFor = null;
            while (co.stack.Count > 0 && !co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                // Every yield first sets a resume on the next frame, and a value not handled
                // below, such as WaitForEndOfFrame or WaitForFixedUpdate, keeps it, while Unity
                // resumes those at the end of this frame or at the next physics step.
                co.resumeFrame = frameCount + 1;
                co.resumeAt = 0;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                else if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                else if (y is Coroutine other) co.waitFor = () => other.done;
                else if (y is WWW www) co.waitFor = () => www.isDone;
                return;
            }
            co.done = true;
        }

        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToList())
                if (d.Value <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.Key); }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c && !(obj is Transform))
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.isActiveAndEnabled) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.go.components.Remove(c);
                MarkDestroyed(c);
                return;
            }
            // A Transform passed here destroys its whole GameObject, while Unity refuses to
            // destroy a Transform component and logs an error instead.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            List<GameObject> tree = go.transform.Descendants(true).ToList();
            foreach (GameObject g in tree)
                foreach (Component comp in g.components.ToList())
                    if (comp is Behaviour b && b.awoken && !b.destroyed)
                    {
                        if (b.isActiveAndEnabled) Call(b, "OnDisable");
                        Call(b, "OnDestroy");
                    }
            go.transform.parentField?.children.Remove(go.transform);
            foreach (GameObject g in tree) MarkDestroyed(g);
        }

        static void MarkDestroyed(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                objects.Remove(g);
                foreach (Component c in g.components) MarkDestroyed(c);
            }
            else if (obj is Behaviour b)
            {
                behaviours.Remove(b);
                if (b is MonoBehaviour m) { CancelInvokes(m, null); StopCoroutines(m, null); }
            }
        }

        /// <summary>Instantiate: copies a tree with its components; public fields are copied and
        /// references into the copied tree point at the copies, as Unity's serializer does.</summary>
        internal static GameObject Clone(GameObject source, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = null;
            suspend++;
            try
            {
                copy = CopyTree(source, parent, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { suspend--; }
            if (suspend == 0)
                foreach (var pair in map)
                    if (pair.Value is Behaviour b && !b.awoken && b.gameObject.activeInHierarchy) Wake(b);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelfField = source.activeSelfField;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component n = copy.AddComponent(c.GetType());
                    if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                    map[c] = n;
                }
            foreach (Transform child in source.transform.children) CopyTree(child.go, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, while Unity's serializer also copies private fields
            // marked SerializeField and skips types it cannot serialize, such as dictionaries,
            // which here end up shared between original and copy.
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                // Arrays and generic lists get new containers, but elements that are plain class
                // instances stay shared, while Unity copies serializable class elements by value.
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList l && value.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in l) n.Add(Remap(e, map));
                return n;
            }
            return value;
        }
    }
}
