/*
 * Shows the level select screen over two overlays and works out which set of five levels to open
 * at. Tween_In activates the background and scales in the buttons and the menu's coin panel. It
 * then stores GetLevelSet's result in LevelSelManager before asking it to check the set, and moves
 * the menu figures aside. Tween_Out hides the background and both overlays and scales the buttons
 * away.
 */
using UnityEngine;

public class Tween_SelectLevel : MonoBehaviour
{
    public static Tween_SelectLevel myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha;
    public GameObject BG;
    /// <summary>
    /// Holds the last set number GetLevelSet found; it is overwritten only when the stored count
    /// falls in one of the ranges.
    /// </summary>
    private int _temp;
    void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        BG.gameObject.SetActive(true);
        AlphaScript.AlphFade(BlackAlpha, 0.75f, 0.2f, 0.0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 1.0f, 0.2f, 0.0f, iTween.EaseType.linear, true);
        StartCoroutine(BG.GetComponent<BGFade>().ChangeBG(0.15f));
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1f) / 50, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        iTween.ScaleTo(Tween_Menu.myScript.Panel_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));
        // The new count is assigned first, so Check_LevelSet runs with it already in place.
        LevelSelManager.myScript.LevelSetCount = GetLevelSet();
        LevelSelManager.myScript.Check_LevelSet();
        Tween_Menu.myScript.Char_Out();

        if (MenuManager.myScript != null)
        {
            MenuManager.myScript.CheckSocialButtons();
        }
        
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }

    }
    public void Tween_Out()
    {
        BG.SetActive(false);
        AlphaScript.AlphFade(BlackAlpha, 0.0f, 0.0f, 0.0f, iTween.EaseType.linear, false);
        AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0.0f, 0.0f, 0.0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; i++)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 50f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    /// <summary>
    /// Maps the unlocked level count to a set of five: 5 or fewer gives 1, 6 to 10 gives 2, and so
    /// on up to 26 to 30, which gives 6; for example, 12 gives 3.
    /// </summary>
    public int GetLevelSet()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
        {
            _temp = 1;
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
        {
            _temp = 2;
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
        {
            _temp = 3;
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
        {
            _temp = 4;
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
        {
            _temp = 5;
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
        {
            _temp = 6;
        }
        // 30 also passes this test, and because it runs last, 30 returns 7 rather than 6. Counts
        // above 34 match nothing and return the earlier _temp, which is 0 before any match.
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 30 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 34)
        {
            _temp = 7;
        }
        return _temp;
    }
}
