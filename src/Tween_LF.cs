/*
 * Shows the level-failed screen and records the failure. Tween_In fades in two backdrops, scales
 * the buttons up and plays the fail sound. It then counts failures and may schedule an upgrade
 * reminder. When the selected level is the furthest unlocked one, it also bumps a per-level fail
 * counter. Finally it reports the failure to the ads handler.
 */
using System.Linq;
using UnityEngine;

public class Tween_LF : MonoBehaviour
{
    public static Tween_LF myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha;
    public GameObject BlackAlpha2;
    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        // The countdown and game-state updates are skipped when no GameManager exists; the rest of
        // the method still runs.
        if (GameManager.myScript != null)
        {
            if (GameManager.myScript.CountObj != null)
            {
                GameManager.myScript.CountObj.SetActive(false);
            }

            GameManager.myScript.m_GameState = GameManager.e_GameState.LevelFail;
        }
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(BlackAlpha2, 0.7f, 0.2f, 0, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1) / 10), "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LF, false);
        }

        // LevelFailTimes is reset to 0 once it reaches 3, so the reminder check runs on every
        // third failure. For example, the count goes 1, 2, 3, then back to 0.
        MyGamePrefs.LevelFailTimes++;

        if (MyGamePrefs.LevelFailTimes >= 3)
        {
            // The selected level decides which stamina upgrade is checked. LaraLevels use
            // Upgrade_StaminaF, Male1Levels use Upgrade_StaminaM, and every other level uses
            // Upgrade_StaminaM2.
            if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
            {
                if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF) < 5)
                {
                    if (Tween_UpgradeReminder.myScript != null)
                    {
                        // Invoke is called on the reminder's own component, so the reminder opens
                        // 1.5 s later, after this screen has tweened in.
                        Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                    }
                }
            }
            else if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
            {
                if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) < 5)
                {
                    if (Tween_UpgradeReminder.myScript != null)
                    {
                        Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                    }
                }
            }
            else
            {
                if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) < 5)
                {
                    if (Tween_UpgradeReminder.myScript != null)
                    {
                        Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                    }
                }
            }
            MyGamePrefs.LevelFailTimes = 0;

        }
        //Store Level Fail Count

        //For Fail
        char[] Saved_LF = PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount).ToCharArray();
        // Failures are counted per level only when the player is on the highest unlocked level.
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))
        {
            // The string holds one character per level, starting at level 1, so level n uses index
            // n - 1. For example, level 3 reads Saved_LF[2], converts it to an int, adds one and
            // writes it back. The stored string must be at least as long as the selected level
            // number.
            int No_Fail_At_Level = TypeCasting.CharToInt(Saved_LF[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1]);
            No_Fail_At_Level++;
            Saved_LF[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1] = TypeCasting.IntToChar(No_Fail_At_Level);
            PlayerPrefs.SetString(MyGamePrefs.Level_FailsCount, new string(Saved_LF));

            // The string is read back from PlayerPrefs only to log the value just stored.
            char[] Saved_LF1 = PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount).ToCharArray();

            print("This is Saved LF Count : " + Saved_LF1[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1]);

        }
        if (ExternalInterfaceHandler.Instance)
        {
            // The ads handler is told about the failure together with the selected level number.
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", ((i + 1) / 10f), "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
