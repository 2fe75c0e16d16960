/*
 * Shows one of three unlocked power-up panels over a darkened backdrop and hides them all again.
 * Each Power*_Tween_In fades in the shared BlackAlpha overlay and grows one Panels element to full
 * local scale. Tween_Out shrinks every panel and switches the overlay off after the shrink ends.
 */
using UnityEngine;

public class Tween_UnlockedPowerUp : MonoBehaviour
{
    public static Tween_UnlockedPowerUp myScript;
    public GameObject BlackAlpha;
    public GameObject[] Panels;
    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Panels needs at least three elements, because the three entry methods differ only in the
    /// index they grow: 0, 1 or 2.
    /// </summary>
    public void Power1_Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panels[0].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
    }
    public void Power2_Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panels[1].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
    }
    public void Power3_Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panels[2].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Panels.Length; i++)
        {
            iTween.ScaleTo(Panels[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        AlphaScript.AlphFade(BlackAlpha, 0, 0, 0, iTween.EaseType.linear, false);
        // The 0.21-second delay lands just after the 0.2-second shrink, so the overlay is switched
        // off only once the panels reach zero scale.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.21f);
    }


}
