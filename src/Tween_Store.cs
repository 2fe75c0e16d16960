/*
 * Animates the store screen's buttons and pages a two-page store strip sideways. _pageindexstore
 * records the current page, and each arrow handler acts only from the page it leaves, so repeated
 * presses do nothing.
 */
using UnityEngine;

public class Tween_Store : MonoBehaviour
{
    public static Tween_Store myScript;
    public GameObject[] Btns;
    public GameObject StoreObj,Btn_NextStore, Btn_PrevStore;
    /// <summary>
    /// 0 means the strip sits at local x 0, and 1 means it sits at -574.
    /// </summary>
    private int _pageindexstore;
    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // Moves the menu's player figures aside as the store opens.
        Tween_Menu.myScript.Char_Out();
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void BtnActNext_Free()
    {
        if (_pageindexstore == 0)
        {
            _pageindexstore = 1;
            iTween.MoveTo(StoreObj.gameObject, iTween.Hash("x", -574, "time", 0.15f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
            // The two arrows swap the 0.5 and 1.0 values, and the arrow that just led to the end
            // page gets 0.5.
            AlphaScript.AlphFade(Btn_NextStore, 0.5f, 0.0f, 0.0f, iTween.EaseType.linear, true);
            AlphaScript.AlphFade(Btn_PrevStore, 1.0f, 0.0f, 0.0f, iTween.EaseType.linear, true);
        }
    }
    public void BtnActBack_Free()
    {
        if (_pageindexstore == 1)
        {
            _pageindexstore = 0;
            iTween.MoveTo(StoreObj.gameObject, iTween.Hash("x", 0, "time", 0.15f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
            AlphaScript.AlphFade(Btn_PrevStore, 0.5f, 0.0f, 0.0f, iTween.EaseType.linear, true);
            AlphaScript.AlphFade(Btn_NextStore, 1.0f, 0.0f, 0.0f, iTween.EaseType.linear, true);
        }
    }
}
