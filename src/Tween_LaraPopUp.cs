/*
 * Shows the Lara popup. The backdrop fades to 0.95 alpha over half a second, each button scales up
 * with a 0.1 s per-index stagger, and the button sound plays when a SoundsManager exists.
 */
using UnityEngine;

public class Tween_LaraPopUp : MonoBehaviour
{
    public static Tween_LaraPopUp myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.5f, 0, iTween.EaseType.linear, true);

        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }
    public void Tween_Out()
    {
        // Only the backdrop is deactivated; the buttons stay at full scale.
        BlackAlpha.gameObject.SetActive(false);
    }
}
