/*
 * Runs the main menu's entrance and exit animations with iTween, moving and scaling the title, two
 * character sprites and the buttons in local space. Tween_In is the staged entrance: it snaps
 * SuperMan to a start point, starts his slow ping-pong drift, springs in SpiderMan and the title,
 * and then calls Buttons_In through Invoke after 1.5 s. Tween_In2 and Tween_DirectMenu reach the
 * same end state with shorter or no delays, and Tween_Out collapses everything. The static
 * myScript lets the other screen tweens reach BlackAlpha, Panel_Coins and Char_Out.
 */
using UnityEngine;

public class Tween_Menu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so callers such as Tween_Mode and Tween_SelectLevel need this component
    /// to have woken first; with several instances the last one to wake wins.
    /// </summary>
    public static Tween_Menu myScript;
    public GameObject BlackAlpha;
    public GameObject Ttl;
    public GameObject SuperMan, SpiderMan;
    public GameObject Btn_Play;
    public GameObject[] Btns, Players;
    public GameObject Panel_Coins;

    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        // Clears the fail counter each time the menu is entered the full way.
        MyGamePrefs.LevelFailTimes = 0;
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 1.0f, 0.0f, iTween.EaseType.linear, false);
        // A zero-time MoveTo jumps SuperMan to the same point Tween_Out sends him to, so the drift
        // below begins from one known spot.
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -379, "y", -275.1f, "time", 0.0f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "delay", 0.5f, "easeType", iTween.EaseType.linear, "islocal", true));
        // Ping-pong loop: SuperMan goes between the start point and (-300, -245), taking 15 s each
        // way, once the 0.5 s delay passes.
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -300, "y", -245, "time", 15.0f, "delay", 0.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // Only y is given, so SpiderMan grows vertically while his x scale stays as it is.
        iTween.ScaleTo(SpiderMan.gameObject, iTween.Hash("y", 1, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.75f, "easeType", iTween.EaseType.spring, "islocal", true));
        // Invoke finds the method by its name, so renaming Buttons_In breaks this without a
        // compile error; with Buttons_In's own 0.5 s delay, the play button starts moving about 2
        // s after Tween_In.
        Invoke("Buttons_In", 1.5f);
    }
    public void Tween_In2()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 0.0f, 0.0f, iTween.EaseType.linear, false);
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -379, "y", -275.1f, "time", 0.0f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -300, "y", -245, "time", 15.0f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleTo(SpiderMan.gameObject, iTween.Hash("y", 1, "time", 0.5f, "delay", 0.0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("y", -188, "time", 0.5f, "delay", 0.25f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        for (int i = 0; i < Btns.Length; i++)
        {
            // Stagger of (i + 1) / 10 s: the first button starts at 0.1 s, the third at 0.3 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_DirectMenu()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 0.1f, 0.0f, iTween.EaseType.linear, false);
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        // There is no zero-time snap here, so SuperMan's drift starts from wherever he currently
        // stands.
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -300, "y", -245, "time", 15.0f, "delay", 0.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleTo(SpiderMan.gameObject, iTween.Hash("y", 1, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.75f, "easeType", iTween.EaseType.spring, "islocal", true));
        for (int i = 0; i < Btns.Length; i++)
        {
            // (i + 0.1) / 50 gives a very short stagger: 0.002 s for the first button and 0.082 s
            // for the fifth.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1f) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(SpiderMan.gameObject, iTween.Hash("y", 0, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(SuperMan.gameObject, iTween.Hash("x", -379, "y", -275.1f, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true));
        iTween.ScaleTo(SuperMan.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("y", -1500, "time", 0.0f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        // The bound is Btns.Length - 1, so the last entry of Btns keeps its current scale.
        for (int i = 0; i < Btns.Length - 1; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 0.1f) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    void Buttons_In()
    {
        iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("y", -188, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1f) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Char_In()
    {
    }
    public void Char_Out()
    {

        for (int i = 0; i < Players.Length; i++)
        {
            // Slides each player object to local x -100 in 0.25 s; the other screens call this as
            // they open.
            iTween.MoveTo(Players[i].gameObject, iTween.Hash("x", -100f, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
