/*
 * Shows and hides a single panel over BlackAlpha. Both directions take 0.25 s: the panel grows
 * with easeInOutExpo and shrinks linearly, and opening plays the button sound when a SoundsManager
 * exists.
 */
using UnityEngine;

public class Tween_UnlckUpgrade : MonoBehaviour
{
    public static Tween_UnlckUpgrade myScript;
    public GameObject BlackAlpha;
    public GameObject Panel;
    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0.0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }        
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.25f, 0.0f, iTween.EaseType.linear, false);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
    }
}
