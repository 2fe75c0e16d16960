/*
 * Pops up an upgrade reminder during play. It darkens the screen, grows the panel, blocks swiping
 * and puts the game into its Life state. Tween_Out returns to GamePlay and re-enables swiping.
 */
using UnityEngine;

public class Tween_UpgradeReminder : MonoBehaviour
{
    public static Tween_UpgradeReminder myScript;
    public GameObject BlackAlpha;
    public GameObject Panel;
    // Use this for initialization
    void Awake ()
    {
        myScript = this;
	}

    public void Tween_In()
    {
        // The Life state and disabled swipe last until Tween_Out runs, so every Tween_In needs a
        // matching Tween_Out or input stays blocked.
        GameManager.myScript.m_GameState = GameManager.e_GameState.Life;
        AlphaScript.AlphFade(BlackAlpha, 0.85f, 0.25f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));
        Swipe_Controller.myScript.Is_Swipe = false;
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }
    public void Tween_Out()
    {
        GameManager.myScript.m_GameState = GameManager.e_GameState.GamePlay;
        // Only the overlay is switched off here; Panel keeps its full scale.
        BlackAlpha.gameObject.SetActive(false);
        Swipe_Controller.myScript.Is_Swipe = true;
    }
}
