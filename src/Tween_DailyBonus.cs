/*
 * Opens and closes the daily bonus popup. Tween_In shows the dark backdrop at once and scales each
 * button up with a 0.1 s stagger per index. Tween_Out scales the buttons down with a stagger
 * starting at 0.1 s.
 */
using UnityEngine;

public class Tween_DailyBonus : MonoBehaviour
{
    public static Tween_DailyBonus myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        BlackAlpha.gameObject.SetActive(true);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {       
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", ((i + 1) / 10f), "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // The backdrop is switched off through UtilityRS after 0.2 s rather than immediately, so
        // it stays visible while the buttons shrink.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.2f);
    }
}
