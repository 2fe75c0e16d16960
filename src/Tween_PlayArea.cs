/*
 * Brings the in-game HUD buttons in and out and decides which of them show. Tween_In reads
 * PlayerPrefs for the tutorial flag and for the current hero's upgrade values, and then lets
 * Tutorial mode override the result.
 */
using UnityEngine;
using System.Linq;

public class Tween_PlayArea : MonoBehaviour
{
    public static Tween_PlayArea myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha;
    public GameObject BtnPause, BtnSkip;
    public GameObject Btn_Health, Btn_Shield;

    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        // IsNeedTut is written by Tween_Tutorial.Tween_In; until that has happened, the pause
        // button is swapped for a skip button.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            BtnPause.gameObject.SetActive(false);
            BtnSkip.gameObject.SetActive(true);
        }

        AlphaScript.AlphFade(BlackAlpha, 1.0f, 0.2f, 0.0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            // (i + 0.1) / 10 is computed in double: 0.01 s for the first button and 0.31 s for the
            // fourth.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // A stored upgrade value of 0, or a missing key, hides the matching button, and any other
        // value shows it. If MyPlayer is neither hero, both buttons keep their previous active
        // state.
        if (PlayArea_Controller.myScript.MyPlayer == GameManager.myScript.Player_Male)//Spider
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSpider) != 0)
            {
                Btn_Health.SetActive(true);
            }
            else
            {
                Btn_Health.SetActive(false);
            }

            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSpider) != 0)
            {
                Btn_Shield.SetActive(true);
            }
            else
            {
                Btn_Shield.SetActive(false);
            }
        }
        else if (PlayArea_Controller.myScript.MyPlayer == GameManager.myScript.Player_Male2)//SuperMan
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSuperMan) != 0)
            {
                Btn_Health.SetActive(true);
            }
            else
            {
                Btn_Health.SetActive(false);
            }

            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan) != 0)
            {
                Btn_Shield.SetActive(true);
            }
            else
            {
                Btn_Shield.SetActive(false);
            }
        }
        // This check runs last, so Tutorial mode hides both buttons whatever the upgrade checks
        // decided.
        if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
        {
            myScript.Btn_Health.SetActive(false);
            myScript.Btn_Shield.SetActive(false);
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 0.2f, 0.0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
