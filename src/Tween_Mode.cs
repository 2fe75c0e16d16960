/*
 * Shows and hides the mode screen: its background, its buttons, and the menu's shared BlackAlpha
 * overlay, which it reaches through Tween_Menu.myScript.
 */
using UnityEngine;

public class Tween_Mode : MonoBehaviour
{
    public static Tween_Mode myScript;
    public GameObject[] Btns;
    public GameObject BG;

    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        BG.gameObject.SetActive(true);
        AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 1.0f, 0.2f, 0.0f, iTween.EaseType.linear, true);
        // The BGFade coroutine is started on this component, so it runs under this object and not
        // under BG.
        StartCoroutine(BG.GetComponent<BGFade>().ChangeBG(0.15f));
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // Slides the menu's player figures off to the side while the mode buttons scale in.
        Tween_Menu.myScript.Char_Out();

        // Sound is optional: when there is no SoundsManager instance, the screen opens silently.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }
    public void Tween_Out()
    {
        BG.gameObject.SetActive(false);
        AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0.0f, 0.0f, 0.0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 0.1) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        BG.GetComponent<BGFade>().StopCoroutine("Stop_Fade");
    }
}
