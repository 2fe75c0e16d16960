/*
 * Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
 * Behaviour, MonoBehaviour, Transform). Plain objects with Unity's rules: a destroyed object
 * equals null, components are added by type, messages (Awake, Start, Update, ...) are found by
 * name, invokes and coroutines run on the frame loop in Engine.cs. Transforms only translate:
 * a child's world position is its parent's plus its local position; rotation and scale are kept
 * but do not move children.
 */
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

        public virtual string name { get { return _name; } set { _name = value ?? ""; } }

        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && !this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (typeof(GameObject) == typeof(T)) return go as T;
                foreach (Component c in go.components)
                    if (c is T t && c) return t;
            }
            return null;
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            // The copy's GameObject is returned even when original is a component, while Unity
            // returns the matching component on the copy.
            return Engine.Clone((original as GameObject) ?? ((Component)original).gameObject, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = (original as GameObject) ?? (original as Component).gameObject;
            GameObject go = Engine.Clone(src, null, position, rotation);
            if (original is GameObject) return go as T;
            return go.GetComponent(original.GetType()) as T;
        }

    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && go && go.activeInHierarchy; } }
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Engine.StartCoroutine(this, (IEnumerator)r, methodName);
        }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, persistent;
        readonly Transform _transform;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.go = this;
            components.Add(_transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (_transform.parent == null || _transform.parent.go.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is Behaviour b) Engine.Track(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in _transform.children)
            {
                T t = child.go.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (GameObject g in _transform.Descendants(true))
                if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Parents are searched whether active or not, while Unity's GetComponentInParent
            // without includeInactive skips components on inactive objects.
            for (Transform t = _transform; t != null; t = t.parent)
            {
                T c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            List<GameObject> tree = _transform.Descendants(true).ToList();
            List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
            activeSelfField = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) Engine.ActiveChanged(tree[i], !before[i]);
        }

        /// <summary>Calls the named method (private included) on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component has is passed over silently, while Unity's default
            // SendMessage logs an error that it has no receiver.
            foreach (Component c in components.ToArray())
                if (c is Behaviour) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Only the last path segment is kept, so "A/B" finds any active object named B, while
            // Unity matches the whole path.
            if (name.Contains("/")) name = name.Substring(name.LastIndexOf('/') + 1);
            return Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unused tag gives null here, and Unity also throws for a tag that is not defined,
            // which is never checked here.
            return Engine.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentField; } set { SetParent(value); } }
        public Transform root { get { return parentField == null ? this : parentField.root; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField == null ? value : value - parentField.position; }
        }

        public Vector3 eulerAngles
        {
            // World angles are the parent's plus the local ones per axis, which agrees with Unity
            // only while all turns share one axis.
            get { return parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentField == null ? value : value - parentField.eulerAngles; }
        }

        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentField?.children.Remove(this);
            parentField = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string name)
        {
            // Only direct children are matched, by exact name, while Unity's Transform.Find also
            // follows a slash-separated path into deeper children.
            foreach (Transform c in children) if (c.name == name) return c;
            return null;
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.x == 0 && d.z == 0) return;
            // Only yaw is set, from the horizontal offset, so pitch and roll stay as they were,
            // while Unity's LookAt also tilts toward a target above or below.
            localEulerAngles = new Vector3(localEulerAngles.x, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), localEulerAngles.z);
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            // Only the turn about the y axis is undone, while Unity applies the inverse of the
            // full world rotation, so tilted transforms give other results here.
            double a = -eulerAngles.y * Math.PI / 180;
            return new Vector3((float)(direction.x * Math.Cos(a) + direction.z * Math.Sin(a)), direction.y,
                (float)(-direction.x * Math.Sin(a) + direction.z * Math.Cos(a)));
        }

        internal IEnumerable<GameObject> Descendants(bool self)
        {
            if (self) yield return go;
            foreach (Transform c in children.ToList())
                foreach (GameObject g in c.Descendants(true)) yield return g;
        }
    }
}
