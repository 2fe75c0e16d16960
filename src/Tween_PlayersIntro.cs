/*
 * Shows one-time character intro panels in Story mode and freezes the game while one is open.
 * CheckForPlayerIntro picks a panel from the selected level. The matching Tween_*IntroIn shows it
 * only if its PlayerPrefs key is missing, and the matching Tween_Out* writes that key and closes
 * every panel through Out_AllIntro.
 */
using UnityEngine;

public class Tween_PlayersIntro : MonoBehaviour
{
    public static Tween_PlayersIntro myScript;
    public GameObject BlackAlpha;
    public GameObject[] Panels;
    void Awake()
    {
        myScript = this;
    }
    public void CheckForPlayerIntro()
    {
        // Level 1 opens Panels[0], level 3 opens Panels[1] and level 4 opens Panels[2]; any other
        // level or mode shows nothing.
        if (GameManager.myScript.GameMode == GameManager.GameModes.Story)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 1)
            {
                Tween_JackIntroIn();
            }
            else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 3)
            {
                Tween_LaraIntroIn();
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 4)
            {
                Tween_RandyIntroIn();
            }
        }
    }
    public void Tween_JackIntroIn()
    {
        if (!PlayerPrefs.HasKey("JACKINTRO"))
        {
            AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0.0f, iTween.EaseType.linear, true);
            iTween.ScaleTo(Panels[0].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
            // 0.3 s is longer than the 0.2 s panel scale, so the panel finishes growing before
            // SetTimeScale stops time.
            Invoke("SetTimeScale", 0.3f);
        }
    }
    public void Tween_RandyIntroIn()
    {
        if (!PlayerPrefs.HasKey("RANDYINTRO"))
        {
            AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0.0f, iTween.EaseType.linear, true);
            iTween.ScaleTo(Panels[2].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
            Invoke("SetTimeScale", 0.3f);
        }
    }
    public void Tween_LaraIntroIn()
    {
        if (!PlayerPrefs.HasKey("LARAINTRO"))
        {
            AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0.0f, iTween.EaseType.linear, true);
            iTween.ScaleTo(Panels[1].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
            Invoke("SetTimeScale", 0.3f);
        }
    }
    public void Out_AllIntro()
    {
        // Cancels a pending freeze in case the panel is closed within the first 0.3 s, then
        // restores normal time before the scale-down tweens start.
        CancelInvoke("SetTimeScale");
        Time.timeScale = 1f;
        for (int i = 0; i < Panels.Length; i++)
        {
            iTween.ScaleTo(Panels[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 0.0f, 0.0f, iTween.EaseType.linear, false);
        // 0.21 s is just past the 0.2 s panel scale-out, so the overlay stays up until the panels
        // are gone.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.21f);
    }
    public void SetTimeScale()
    {
        Time.timeScale = 0f;
    }
    public void Tween_OutJack()
    {
        // Any stored value marks the intro as seen, because only the key's presence is checked.
        PlayerPrefs.SetString("JACKINTRO", "DONE");
        Out_AllIntro();
    }
    public void Tween_OutRandy()
    {
        PlayerPrefs.SetString("RANDYINTRO", "DONE");
        Out_AllIntro();
    }
    public void Tween_OutLara()
    {
        PlayerPrefs.SetString("LARAINTRO", "DONE");
        Out_AllIntro();
    }
}
