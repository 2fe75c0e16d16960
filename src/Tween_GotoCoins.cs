/*
 * Opens and closes the go-to-coins popup. Tween_In fades the backdrop to 0.95 and scales the
 * buttons up with a per-index stagger.
 */
using UnityEngine;

public class Tween_GotoCoins : MonoBehaviour
{
    public static Tween_GotoCoins myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);

        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            // On the way out, all buttons shrink together with no stagger.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.25f, 0, iTween.EaseType.linear, false);
        // The fade to 0 and this deactivation both take 0.25 s, so the backdrop is turned off once
        // it has faded out.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.25f);

    }
}
