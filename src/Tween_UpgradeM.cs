/*
 * Opens and closes the male upgrade screen. Tween_In switches the selection buttons on through
 * UpgradeManager, stores the caller's tag in CameFrom, pops the buttons in, shows and slides
 * Player, and fades BG in. It then switches to upgrade music and refreshes six upgrade panels.
 * Tween_Out reverses these steps and uses CameFrom to reopen the previous menu.
 */
using UnityEngine;

public class Tween_UpgradeM : MonoBehaviour
{
    public static Tween_UpgradeM myScript;
    public GameObject[] Btns;
    public GameObject BG;
    public GameObject Player;
    [HideInInspector] public string CameFrom;
    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    public void Tween_In(string _from)
    {
        // This is paired with Check_SelectionBtns(false) in Tween_Out, so each opening should be
        // matched by a close.
        UpgradeManager.myScript.Check_SelectionBtns(true);
        Debug.Log("---- SuperMan Upgrade");
        CameFrom = _from;
        for (int i = 0; i < Btns.Length; i++)
        {
            // Buttons start 0.002 s apart per index, so the third button starts 0.042 s after the
            // call.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i+0.1)/50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        Player.gameObject.SetActive(true);
        iTween.MoveTo(Player.gameObject, iTween.Hash("x", 0f, "y", -5.47f, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(BG, 1, 0.5f, 0, iTween.EaseType.linear, true);
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.UpgradeBG, true);
        }

        // Four panels refresh 0.15 s later through Invoke by method name. Shield and
        // health-upgrade values are set at once, during this call.
        Upgrade_JacketM.myScript.Invoke("Set_UpgradeJacket", 0.15f);
        Upgrade_StaminaM.myScript.Invoke("Set_CurrentStamina", 0.15f);
        Upgrade_HealthvalSuperMan.myScript.Invoke("Set_CurrentHealthval", 0.15f);
        Upgrade_PunchvalSuperMan.myScript.Invoke("Set_CurrentPunchval", 0.15f);
        Upgrade_ShieldvalSuperMan.myScript.Set_CurrentShieldval();
        Upgrade_HealthCharSuperMan.myScript.Set_CurrentHealthUpgrade();
    }
    public void Tween_Out()
    {
        // BG's alpha is set with zero duration and BG is deactivated on the next line, so it
        // disappears immediately instead of fading.
        AlphaScript.AlphFade(BG, 0, 0, 0, iTween.EaseType.linear, false);
        BG.SetActive(false);
        UpgradeManager.myScript.Check_SelectionBtns(false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 50f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // Only x is given, so Player keeps its y and is pushed to local x -100.
        iTween.MoveTo(Player.gameObject, iTween.Hash("x", -100, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        UpgradeManager.myScript.Check_UpgradeTypeM(10);
        // "LF" reopens nothing, "GameMode" and "Other" reopen Tween_Mode, "Level" reopens level
        // select, and any other value reopens no menu.
        if (CameFrom == "LF")
        {
        }
        else if (CameFrom == "GameMode")
        {
            Tween_Mode.myScript.Tween_In();
        }
        else if (CameFrom == "Level")
        {
            Tween_SelectLevel.myScript.Tween_In();
        }
        else if (CameFrom == "Other")
        {
            Tween_Mode.myScript.Tween_In();
        }
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.MenuBG, true);
        }
    }
}
