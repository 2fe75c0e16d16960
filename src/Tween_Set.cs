/*
 * Animates a screen in which SuperMan is snapped to a start point, grown in and set on a slow
 * ping-pong drift while the buttons scale in one after another. Tween_Out shrinks SuperMan and the
 * buttons away.
 */
using UnityEngine;

public class Tween_Set : MonoBehaviour
{
    public static Tween_Set myScript;
    public GameObject SuperMan;
    public GameObject[] Btns;
    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        // The zero-time move places SuperMan at the start of the drift before the loop begins 0.1
        // s later.
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -379, "y", -275.1f, "time", 0.0f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "delay", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -300, "y", -245, "time", 15.0f, "delay", 0.1f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }        
    }
    public void Tween_Out()
    {
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -379, "y", -275.1f, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        for (int i = 0; i < Btns.Length; i++)
        {
            // Stagger of (i + 1) / 10 s: the first button shrinks at 0.1 s and the second at 0.2
            // s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
