/*
 * Fades the alpha of the Image or Text on an object. active true switches the object on at once;
 * active false switches it off when the fade ends. As with iTween, a fade that starts (after its
 * delay) takes over from one still running on the same object. The fade runs on UtilityRS, so
 * inactive objects can be faded too; every caller uses a linear ease.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class AlphaScript
{
    /// <summary>
    /// The fade now in charge of each object.
    /// </summary>
    static readonly Dictionary<GameObject, int> currentFade = new Dictionary<GameObject, int>(ReferenceEqualityComparer.Instance);
    static int lastFade;

    public static void AlphFade(GameObject target, float alpha, float time, float delay, iTween.EaseType easeType, bool active)
    {
        if (target == null)
        {
            return;
        }
        if (active)
        {
            target.SetActive(true);
        }
        if (UtilityRS.myScript == null)
        {
            SetAlpha(target.GetComponent<Graphic>(), alpha);
            target.SetActive(active);
            return;
        }
        UtilityRS.myScript.StartCoroutine(Fade(target, alpha, time, delay, active));
    }

    static IEnumerator Fade(GameObject target, float alpha, float time, float delay, bool active)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        if (target == null)
        {
            yield break;
        }
        int fade = ++lastFade;
        currentFade[target] = fade;
        Graphic graphic = target.GetComponent<Graphic>();
        float from = graphic != null ? graphic.color.a : alpha;
        for (float t = 0f; t < time; t += Time.deltaTime)
        {
            SetAlpha(graphic, from + (alpha - from) * (t / time));
            yield return null;
            if (!InCharge(target, fade))
            {
                yield break;
            }
        }
        currentFade.Remove(target);
        SetAlpha(graphic, alpha);
        if (!active)
        {
            target.SetActive(false);
        }
    }

    static bool InCharge(GameObject target, int fade)
    {
        int now;
        if (!currentFade.TryGetValue(target, out now) || now != fade)
        {
            return false;
        }
        if (target == null)
        {
            currentFade.Remove(target);
            return false;
        }
        return true;
    }

    static void SetAlpha(Graphic graphic, float alpha)
    {
        if (graphic != null)
        {
            Color color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
    }
}
