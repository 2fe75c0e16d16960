/*
 * Tweens the fill amount of the Image on an object from one value to another (life bar, power
 * fill). As with iTween, a tween that starts (after its delay) takes over from one still running
 * on the same object. It runs on UtilityRS; every caller uses a linear ease.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class ValueTo
{
    /// <summary>
    /// The tween now in charge of each object.
    /// </summary>
    static readonly Dictionary<GameObject, int> currentTween = new Dictionary<GameObject, int>(ReferenceEqualityComparer.Instance);
    static int lastTween;

    public static void SetValueTo(GameObject target, float from, float to, float time, float delay, iTween.EaseType easeType)
    {
        if (target == null)
        {
            return;
        }
        if (UtilityRS.myScript == null)
        {
            SetFill(target.GetComponent<Image>(), to);
            return;
        }
        UtilityRS.myScript.StartCoroutine(Tween(target, from, to, time, delay));
    }

    static IEnumerator Tween(GameObject target, float from, float to, float time, float delay)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        if (target == null)
        {
            yield break;
        }
        int tween = ++lastTween;
        currentTween[target] = tween;
        Image image = target.GetComponent<Image>();
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            SetFill(image, from + (to - from) * (t / time));
            yield return null;
            int now;
            if (!currentTween.TryGetValue(target, out now) || now != tween)
            {
                yield break;
            }
            if (target == null)
            {
                currentTween.Remove(target);
                yield break;
            }
        }
        currentTween.Remove(target);
        SetFill(image, to);
    }

    static void SetFill(Image image, float value)
    {
        if (image != null)
        {
            image.fillAmount = value;
        }
    }
}
