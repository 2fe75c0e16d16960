/*
 * Persistent helper that switches objects on or off after a delay, and runs the fades and fills
 * of AlphaScript and ValueTo; it runs the wait itself, so the target may be inactive or switch
 * itself off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UtilityRS : MonoBehaviour
{
    public static UtilityRS myScript;

    /// <summary>
    /// Per kind of animation, the run now in charge of each object.
    /// </summary>
    readonly Dictionary<string, Dictionary<GameObject, int>> running = new Dictionary<string, Dictionary<GameObject, int>>();
    int lastRun;

    void Awake()
    {
        myScript = this;
    }

    public void SetActiveWithDelay(GameObject target, bool active, float delay)
    {
        StartCoroutine(SetActiveAfter(target, active, delay));
    }

    IEnumerator SetActiveAfter(GameObject target, bool active, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The target may have gone with its scene in the meantime.
        if (target != null)
        {
            target.SetActive(active);
        }
    }

    /// <summary>
    /// After the delay, sets values from from() (read then) to `to` over time, linearly, then calls
    /// done. As with iTween, a newer run of the same kind on the object takes over and this one stops.
    /// </summary>
    public void Animate(string kind, GameObject target, Func<float> from, float to, float time, float delay, Action<float> set, Action done)
    {
        StartCoroutine(AnimateRun(kind, target, from, to, time, delay, set, done));
    }

    IEnumerator AnimateRun(string kind, GameObject target, Func<float> from, float to, float time, float delay, Action<float> set, Action done)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        if (target == null)
        {
            yield break;
        }
        Dictionary<GameObject, int> inCharge;
        if (!running.TryGetValue(kind, out inCharge))
        {
            running[kind] = inCharge = new Dictionary<GameObject, int>(ReferenceEqualityComparer.Instance);
        }
        int run = ++lastRun;
        inCharge[target] = run;
        float start = from();
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            set(start + (to - start) * (t / time));
            yield return null;
            int now;
            if (!inCharge.TryGetValue(target, out now) || now != run)
            {
                yield break;
            }
            if (target == null)
            {
                inCharge.Remove(target);
                yield break;
            }
        }
        inCharge.Remove(target);
        set(to);
        if (done != null)
        {
            done();
        }
    }
}
