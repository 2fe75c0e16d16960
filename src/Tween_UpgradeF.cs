/*
 * Opens and closes the female upgrade screen. Tween_In stores the caller's tag in CameFrom, pops
 * the buttons in one after another, slides Player into view, schedules one upgrade panel's refresh
 * and switches to upgrade music. Tween_Out shrinks the buttons, moves Player away, switches back
 * to menu music and uses CameFrom to reopen the menu the player came from.
 */
using UnityEngine;

public class Tween_UpgradeF : MonoBehaviour
{
    public static Tween_UpgradeF myScript;
    public GameObject[] Btns;
    public GameObject Player;
    [HideInInspector] public string CameFrom;
	// Use this for initialization
	void Awake ()
    {
        myScript = this;
	}

    public void Tween_In(string _from)
    {
        CameFrom = _from;
        for (int i = 0; i < Btns.Length; i++)
        {
            // The (i+0.1)/50 delay staggers the buttons: index 0 starts after 0.002 s and index 2
            // after 0.042 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i+0.1)/50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        iTween.MoveTo(Player.gameObject, iTween.Hash("x", -4.4f, "y", -4.1f, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        // This branch reads the static MyGamePrefs.CameFrom, not the _from argument. "UpgradeLF"
        // refreshes stamina and any other value refreshes the hair band. The refresh runs 0.5 s
        // later through Invoke, which finds the method by name, so a rename breaks it.
        if (MyGamePrefs.CameFrom == "UpgradeLF")
        {
            Upgrade_StaminaF.myScript.Invoke("Set_CurrentStamina", 0.5f);
        }
        else
        {
            Upgrade_HairBandF.myScript.Invoke("Set_UpgradeHairBand", 0.5f);
        }
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.UpgradeBG, true);
        }
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            // Closing uses (i+1)/50f, so index 0 waits 0.02 s and index 2 waits 0.06 s before its
            // 0.1-second shrink.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i+1)/50f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        iTween.MoveTo(Player.gameObject, iTween.Hash("x", -100, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        UpgradeManager.myScript.Check_UpgradeTypeF(10);
        // "LF" reopens nothing, "GameMode" and "Other" both reopen Tween_Mode, "Level" reopens
        // level select, and any other value leaves no menu reopened.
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
