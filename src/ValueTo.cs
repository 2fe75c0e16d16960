/*
 * Tweens the fill amount of the Image on an object from one value to another (life bar, power
 * fill). As with iTween, a tween that starts (after its delay) takes over from one still running
 * on the same object. It runs on UtilityRS; every caller uses a linear ease.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ValueTo
{
    public static void SetValueTo(GameObject target, float from, float to, float time, float delay, iTween.EaseType easeType)
    {
        if (target == null)
        {
            return;
        }
        Image image = target.GetComponent<Image>();
        if (UtilityRS.myScript == null)
        {
            SetFill(image, to);
            return;
        }
        UtilityRS.myScript.Animate("fill", target, () => from, to, time, delay, v => SetFill(image, v), null);
    }

    static void SetFill(Image image, float value)
    {
        if (image != null)
        {
            image.fillAmount = value;
        }
    }
}
