/*
 * Fades the alpha of the Image or Text on an object. active true switches the object on at once;
 * active false switches it off when the fade ends. As with iTween, a fade that starts (after its
 * delay) takes over from one still running on the same object. The fade runs on UtilityRS, so
 * inactive objects can be faded too; every caller uses a linear ease.
 */
using UnityEngine;
using UnityEngine.UI;

public static class AlphaScript
{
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
        Graphic graphic = target.GetComponent<Graphic>();
        if (UtilityRS.myScript == null)
        {
            SetAlpha(graphic, alpha);
            target.SetActive(active);
            return;
        }
        UtilityRS.myScript.Animate("fade", target, () => graphic != null ? graphic.color.a : alpha, alpha, time, delay,
            a => SetAlpha(graphic, a), () => { if (!active) target.SetActive(false); });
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
