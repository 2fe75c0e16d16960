/*
 * Opens a popup by fading in BlackAlpha and scaling its buttons in with a short stagger, and plays
 * the button sound when a SoundsManager exists.
 */
using UnityEngine;

public class Tween_RandyPopUp : MonoBehaviour
{
    public static Tween_RandyPopUp myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.5f, 0.0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10 , "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }
    public void Tween_Out()
    {
        // Closing only deactivates BlackAlpha; the buttons are left at full scale.
        BlackAlpha.gameObject.SetActive(false);
    }
}
