/*
 * Stands in for iTween, the tween library for Unity: a small working replacement with only the
 * members the game calls. Each tween is a component added to its target and advanced by Update
 * with scaled game time, so it pauses while the object is inactive and ends with it. Keys (either
 * case): x y z time delay islocal looptype from to onupdate oncomplete oncompletetarget
 * onupdatetarget easetype. Easing is linear; the end values are exact. As in iTween, a tween that
 * starts (after its delay) stops an older running one of the same kind on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInExpo, easeOutExpo, easeInOutExpo, easeOutElastic, easeInElastic, easeInOutSine, easeOutBack, easeOutBounce, spring }
    public enum LoopType { none, loop, pingPong }

    internal enum Kind { Move, Scale, Rotate, Shake, Value }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

    /// <summary>Turns the object to the given angles at once, then tweens back to where it was.</summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Runner r = Launch(target, args, Kind.Rotate);
        if (r == null) return;
        Vector3 now = r.Read();
        r.Write(r.Axes(now));
        r.fixedFrom = r.Axes(now);
        r.fixedTo = now;
        r.fixedTargets = true;
    }

    static Runner Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (!target || args == null) return null;
        Runner r = target.AddComponent<Runner>();
        r.kind = kind;
        r.args = args;
        r.time = Num(args, "time", 1f);
        r.delay = Num(args, "delay", 0f);
        r.islocal = Arg(args, "islocal") is bool b && b;
        r.loop = Arg(args, "looptype") is LoopType l ? l : LoopType.none;
        Runner.all.Add(r);
        return r;
    }

    internal static object Arg(Hashtable args, string key)
    {
        if (args.ContainsKey(key)) return args[key];
        foreach (DictionaryEntry e in args)
            if (e.Key is string s && string.Equals(s, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        return null;
    }

    internal static float Num(Hashtable args, string key, float missing)
    {
        object v = Arg(args, key);
        return v == null ? missing : Convert.ToSingle(v);
    }

    /// <summary>One running tween; it removes itself when done.</summary>
    public class Runner : MonoBehaviour
    {
        internal static readonly List<Runner> all = new List<Runner>();

        internal Kind kind;
        internal Hashtable args;
        internal float time, delay;
        internal bool islocal;
        internal LoopType loop;
        internal bool fixedTargets;
        internal Vector3 fixedFrom, fixedTo;

        Vector3 from, to;
        float fromValue, toValue;
        bool begun, running, reverse, finished;
        float waited, elapsed;
        int frames;

        void Update()
        {
            if (finished) return;
            if (args == null) { Finish(); return; }
            float dt = Time.deltaTime;
            if (!running)
            {
                waited += dt;
                if (waited < delay) return;
                dt = waited - delay;
                waited = 0;
                if (!begun) { begun = true; Begin(); if (finished) return; }
                running = true;
            }
            elapsed += dt;
            if (time > 0 && elapsed < time)
            {
                float p = elapsed / time;
                Apply(reverse ? 1f - p : p);
                return;
            }
            Apply(reverse ? 0f : 1f);
            if (loop == LoopType.none) { Finish(); Call("oncomplete", null); return; }
            // Loops run again after the delay; they never complete.
            elapsed = 0;
            running = false;
            if (loop == LoopType.pingPong) reverse = !reverse;
        }

        /// <summary>Reads the start and end once, when the delay is over; stops an older tween of the
        /// same kind still running on this object, or this one if it asks for the very same.</summary>
        void Begin()
        {
            all.RemoveAll(other => !other);
            if (kind != Kind.Value)
                foreach (Runner other in all.ToArray())
                {
                    if (other == this || other.finished || !other.running || other.kind != kind || other.gameObject != gameObject) continue;
                    if (SameArgs(other.args, args)) { Finish(); return; }
                    other.Finish();
                }
            if (kind == Kind.Value)
            {
                fromValue = Num(args, "from", 0f);
                toValue = Num(args, "to", 0f);
                return;
            }
            from = fixedTargets ? fixedFrom : Read();
            if (kind == Kind.Shake) to = new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f));
            else to = fixedTargets ? fixedTo : Axes(from);
        }

        /// <summary>The x, y and z given in the arguments; a missing one keeps the value passed.</summary>
        internal Vector3 Axes(Vector3 current)
        {
            return new Vector3(Num(args, "x", current.x), Num(args, "y", current.y), Num(args, "z", current.z));
        }

        internal Vector3 Read()
        {
            Transform t = transform;
            switch (kind)
            {
                case Kind.Scale: return t.localScale;
                case Kind.Rotate: return islocal ? t.localEulerAngles : t.eulerAngles;
                default: return islocal ? t.localPosition : t.position;
            }
        }

        internal void Write(Vector3 v)
        {
            Transform t = transform;
            switch (kind)
            {
                case Kind.Scale: t.localScale = v; break;
                case Kind.Rotate: if (islocal) t.localEulerAngles = v; else t.eulerAngles = v; break;
                default: if (islocal) t.localPosition = v; else t.position = v; break;
            }
        }

        void Apply(float p)
        {
            switch (kind)
            {
                case Kind.Value:
                    Call("onupdate", p >= 1f ? toValue : p <= 0f ? fromValue : fromValue + (toValue - fromValue) * p);
                    return;
                case Kind.Shake:
                    // Shakes by a shrinking amount, alternating sides each frame; back at the start when done.
                    float side = (frames++ % 2 == 0 ? 1f : -1f) * (1f - p);
                    Write(p >= 1f ? from : new Vector3(from.x + to.x * side, from.y + to.y * side, from.z + to.z * side));
                    break;
                case Kind.Rotate:
                    Write(p >= 1f ? to : p <= 0f ? from : new Vector3(Angle(from.x, to.x, p), Angle(from.y, to.y, p), Angle(from.z, to.z, p)));
                    break;
                default:
                    Write(p >= 1f ? to : p <= 0f ? from : new Vector3(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p, from.z + (to.z - from.z) * p));
                    break;
            }
            Call("onupdate", null);
        }

        /// <summary>Turns the short way round, as iTween does.</summary>
        static float Angle(float a, float b, float p)
        {
            float d = ((b - a) % 360f + 540f) % 360f - 180f;
            return a + d * p;
        }

        void Call(string callback, object value)
        {
            if (!(Arg(args, callback) is string method)) return;
            GameObject target = Arg(args, callback + "target") as GameObject;
            if (ReferenceEquals(target, null)) target = gameObject;
            if (target) target.SendMessage(method, value);
        }

        void Finish()
        {
            finished = true;
            all.Remove(this);
            Destroy(this);
        }

        static bool SameArgs(Hashtable a, Hashtable b)
        {
            if (a.Count != b.Count) return false;
            foreach (DictionaryEntry e in a)
            {
                object o = e.Key is string key ? Arg(b, key) : b[e.Key];
                if (IsNumber(e.Value) && IsNumber(o) ? Convert.ToSingle(e.Value) != Convert.ToSingle(o) : !Equals(e.Value, o)) return false;
            }
            return true;
        }

        static bool IsNumber(object v) { return v is int || v is float || v is double || v is long || v is decimal; }
    }
}
