/*
 * Runs the main menu scene and keeps the player's coin total on screen. Start seeds the hashed
 * progress values when they are absent, picks which fighter to show, then opens a panel based on the static
 * MyGamePrefs.CameFrom marker and clears it. It also queues the welcome popup, the daily-bonus
 * check and a delayed ad, price and discount pass. Button presses arrive as name strings in
 * OnBtnClick and are handed to ExternalInterfaceHandler, and LoadGame maps a level number to one
 * of six theme scenes before loading the "Loading" scene. MyGamePrefs holds the PlayerPrefs key
 * names plus the static level tables and theme list that the menu reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MenuManager : MonoBehaviour
{
    public enum GameStates
    {
        Menu,
        Set,
        Store,
        Packs,
        MaleUpgrades,
        GameMode,
        LevelSel,
        FeMaleUpgrade
    }
    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their Start onward; if two instances
    /// exist, the one that wakes last is kept.
    /// </summary>
    public static MenuManager myScript;
    /// <summary>
    /// Every entry is rewritten with the same stored total each time SetCoinsText runs.
    /// </summary>
    public Text[] Text_TotalCash;
	/// <summary>
	/// Each text's position in this array is the product index passed to
	/// MyAdsManager.Set_InAppPrice.
	/// </summary>
	public Text[] Texts_InApp;
    public GameStates GameState;
    public GameStates GameStatePrevious;
    public GameObject Btn_Rate;
    //GP_Sign**************
    public Image SignInImage;
    /// <summary>
    /// Index 0 is shown while signed in and index 1 while signed out, so at least two sprites are
    /// needed.
    /// </summary>
    public Sprite[] GPSignSprites;
    public Text Text_GPSign;
    public GameObject[] SocialButtons;
    //GP_Sign***************
    public Text Text_Discount;
    public Text Text_PriceDiscount;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // Runs only when the hashing helper is present, and then writes starting values for stars,
        // fail counts, unlocked level, selected level, power-ups and coins, each only when its key
        // is still absent, so saved progress is kept; both strings are thirty characters long,
        // matching the thirty levels that LoadGame and VideoSucces_UnlockLevel handle.
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.LevelStars, "000000000000000000000000000000");
            RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.Level_FailsCount, "000000000000000000000000000000");

            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Unlckd_Levels, 1);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_Level, 1);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.UnlockedPowerUps, 0);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.TotalCoins, 0);
        }

        // Reads the unlocked level straight from PlayerPrefs and shows its fighter, as
        // LevelSelManager does: level 3 is in Male1Levels so Players[1] is shown, level 4 is not,
        // so Players[0] is.
        if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)))
        {
            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(true);
        }
        else
        {
            UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
        }

        // CameFrom is set by other scenes before they return here, and any value not matched
        // below, including the cleared value, opens the main menu panel.
        if (MyGamePrefs.CameFrom == "LC")
        {
            // Fades the black overlay to zero over 0.1 s and switches it off after the same 0.1 s,
            // so it stops covering the level select panel.
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0, 0.1f, 0, iTween.EaseType.linear, false);
            UtilityRS.myScript.SetActiveWithDelay(Tween_Menu.myScript.BlackAlpha, false, 0.1f);
            Tween_SelectLevel.myScript.Tween_In();
        }
        else if (MyGamePrefs.CameFrom == "LF" || MyGamePrefs.CameFrom == "UpgradeLF")
        {
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0, 0.1f, 0, iTween.EaseType.linear, false);
            // Scales the coins panel back to full size over 0.25 s, because this branch skips
            // Tween_Menu.Tween_In.
            iTween.ScaleTo(Tween_Menu.myScript.Panel_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
            LevelSelManager.myScript.BtnAct_Level();
        }
        else if (MyGamePrefs.CameFrom == "Tutorial" || MyGamePrefs.CameFrom == "Others")
        {
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0, 0.1f, 0, iTween.EaseType.linear, false);
            iTween.ScaleTo(Tween_Menu.myScript.Panel_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
            Tween_Mode.myScript.Tween_In();
        }
        else
        {
            Tween_Menu.myScript.Tween_In();
        }
        // The welcome popup opens only on the first launch: the key is written right after the 2 s
        // invoke is queued, so later starts skip this block.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsWelcome))
        {
            Tween_Welcome.myScript.Invoke("Tween_In", 2f);
            PlayerPrefs.SetString(MyGamePrefs.IsWelcome, "Done");
            SetCoinsText();
        }
        // The daily bonus is checked only once the tutorial key exists; the very first time,
        // DAILYBONUS1 is also absent, so the bonus delay is set to 1 s before the check.
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            if (!PlayerPrefs.HasKey("DAILYBONUS1"))
            {
                DailyBonusManager.myScript.DelayForShowBonus = 1f;
                PlayerPrefs.SetString("DAILYBONUS1", "DONE");
            }
            DailyBonusManager.myScript.CheckDailyBonus();
        }
        // Cleared after use so that a later return to this scene opens the main menu unless
        // another scene sets the marker again.
        MyGamePrefs.CameFrom = string.Empty;
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.MenuBG, true);
        }
        SetCoinsText();
        // The ad, discount and price pass runs at 2.1 s, just after the 2 s welcome popup invoke.
        Invoke("Call_MenuAd", 2.1f);
        Check_RateEnableBtn();
        CheckSignInDelay();
    }

    /// <summary>
    /// Called from Start and again 1 s after the rate button is pressed, so the button is hidden
    /// once the handler reports the rate state as true; it is never shown again from here.
    /// </summary>
    void Check_RateEnableBtn()
    {
        if (ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.Rate))
        {
            Btn_Rate.SetActive(false);
        }
    }

    void Call_MenuAd()
    {
        if (ExternalInterfaceHandler.Instance != null)
        {
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
            if (ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.Discount))
            {
                Call_DiscountPopup(true);
            }
            // Fills each in-app price label by its array index, so the label order must match the
            // product order MyAdsManager uses.
            for (int cnt = 0; cnt < Texts_InApp.Length; cnt++)
            {
                MyAdsManager.myScript.Set_InAppPrice(Texts_InApp[cnt], cnt);
            }
        }
    }

    //GP_Sign**************
    void CheckSignInDelay()
    {
        // Sets the sign-in icon and label once, then starts a repeating refresh of the same
        // display after 3 s and every 2 s after that.
        if (PlayGameServicesHandler.Instance.IsSignedIn)
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[0];
            }
            if (Text_GPSign != null)
            {
                Text_GPSign.text="Sign Out";
            }
        }
        else
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[1];
            }
            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign In";
            }
        }
        InvokeRepeating("CheckSignInText", 3f, 2f);
    }
    /// <summary>
    /// Same display logic as the first pass in CheckSignInDelay; the null checks let a scene lack
    /// either the image or the label.
    /// </summary>
    public void CheckSignInText()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn)
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[0];
            }
            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign Out";
            }
        }
        else
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[1];
            }
            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign In";
            }
        }
    }
    //GP_Sign************

    public void SetCoinsText()
    {
        for (int _loop = 0; _loop < Text_TotalCash.Length; _loop++)
        {
            // GetCoins returns 0 when the key has never been saved, so the labels show 0 on a
            // fresh install.
            Text_TotalCash[_loop].text = string.Empty + GetCoins();
        }
    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
    }

    /// <summary>
    /// Adds the amount to the stored total and refreshes the labels; a negative amount spends
    /// coins, for example 200 stored plus -50 saves 150. No lower bound is applied.
    /// </summary>
    public void SetCoins(int _Cash)
    {
        int temp = PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
        int tempCash = _Cash + temp;
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, tempCash);
        SetCoinsText();
    }

    public void CheckSocialButtons()
    {
    }

    public void LoadGame()
    {
        // Mode 0 picks the theme from the selected level, and any other mode uses the highest
        // unlocked level; the mode comes from Check_GameMode.
        if (PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) == 0)
        {
            // Five levels share a theme: for example, level 12 fails the first two tests and
            // matches the third, so Themes[2] ("F_Theme_3") is used. Zero or negative values fall
            // in the first band, and values above 30 leave SceneName unchanged.
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 5)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[0];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 10)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[1];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 15)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[2];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 20)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[3];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 25)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[4];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 30)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[5];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[0];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[1];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[2];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[3];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[4];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[5];
            }
        }
        // SceneName must be set before this call, because the Loading scene is loaded by its fixed
        // name while the stage itself is passed through LoadingManager.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
    }

    public void Check_GameMode(int _mode)
    {
        // Stored in PlayerPrefs so that LoadGame can read the chosen mode later, even after a
        // scene change.
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGameMode, _mode);
    }

    public void CheckForTutorial()
    {
        // Only acts while the tutorial key is absent, and then loads the first theme scene at
        // once; once the key exists, this method does nothing.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            LoadingManager.SceneName = MyGamePrefs.Themes[0];
            UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        }
    }

    public void Call_DiscountPopup(bool _status)
    {
        // Both texts are refreshed on open and on close; the price comes from buy-button index 11
        // of the external handler.
        Text_Discount.text = string.Empty + ExternalInterfaceHandler.Instance.getStringForPopUps(eBUTTON_CALL_STATE.Discount);
        Text_PriceDiscount.text = string.Empty + ExternalInterfaceHandler.Instance.getStringForBuyButtons(11);
        if (_status)
        {
            Tween_DiscountPopup.myScript.Tween_In();
        }
        else
        {
            Tween_DiscountPopup.myScript.Tween_Out();
        }
    }

    public void OnBtnClick(string Btn_Name)
	{
		// Names must match the button strings exactly; an unknown name falls through the switch
		// and nothing happens.
		switch (Btn_Name) {
		case "Btn_FreeVideo":
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, FreeCoinsCallBack);
			break;
		case "Btn_MG":	
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			break;
		case "Btn_SignIn":
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SignIn, 0);
			break;
		case "Btn_Ach":
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowAchievement, 0);
			break;
		case "Btn_LB":
			// The leaderboard call receives the current coin total as its value.
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowLeaderboard, PlayerPrefs.GetInt (MyGamePrefs.TotalCoins));
			break;
		case "Btn_PromoCode":
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.PromoCode, null);
			break;
		case "Btn_Rate":
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Rate, null);
			// The handler's rate state is read again after 1 s so the button can hide itself once
			// rating is recorded.
			Invoke ("Check_RateEnableBtn", 1f);
			break;
        case "Btn_CancelDiscount":
            Call_DiscountPopup(false);
            break;
		}
	}

	private void Achcallback(eBUTTON_CALL_STATE _state)
	{
		if (AchievementUnlockHandler.myScript) {
			AchievementUnlockHandler.myScript.Check_AchievementUnlock ();
		}
	}

	/// <summary>
	/// Passed as the completion callback for the coin video; it shows a toast with a fixed 500 in
	/// the message and does not itself change the stored coin total.
	/// </summary>
	public void FreeCoinsCallBack(eBUTTON_CALL_STATE _state)
	{
		if (ExternalInterfaceHandler.Instance) {
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations you Got Welcome Reward of " + (500)+" Cash!");
		}
	}

	public void PGSCallback(eBUTTON_CALL_STATE _state)
	{
		switch (_state) {
		case eBUTTON_CALL_STATE.ShowAchievement:
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			break;
		}
	}

    public void VideoSucces_UnlockLevel()
    {
		print ("SUCCESS");
        // Unlocking stops at 30, the last level, so a successful video at level 30 changes
        // nothing.
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) < 30)
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) + 1);
            // GameObject.Find only finds active objects, so the skip button is hidden only while
            // it is on screen.
            if (GameObject.Find("Btn_SkipLevel") != null)
            {
                GameObject.Find("Btn_SkipLevel").gameObject.SetActive(false);
            }
            // After the increment, the new unlocked level minus one is its zero-based slot: for
            // example, going from 7 to 8 refreshes LevelsObjs[7].
            LevelSelManager.myScript.LevelsObjs[PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) - 1].gameObject.GetComponent<LevelDetails>().SetDetails();
            // The level set is recomputed from the level select tween, and then Check_LevelSet
            // refreshes the visible set.
            LevelSelManager.myScript.LevelSetCount = Tween_SelectLevel.myScript.GetLevelSet();
            LevelSelManager.myScript.Check_LevelSet();
        }
    }
}
/// <summary>
/// Holds the PlayerPrefs key names and the static game tables; only CameFrom and LevelFailTimes are
/// runtime values, and as statics they keep their values across scene loads but not across app
/// restarts.
/// </summary>
public class MyGamePrefs : MonoBehaviour
{
	public static string Is_Rated="Is_RatedA";
	public static string Is_Shared="Is_SharedB";
	public static string Is_RewardShared="Is_RewardSharedC";
	public static string Unlckd_Levels="Unlocked_LevelsA";
	public static string Unlckd_MGloves="Unlocked_Gloves";
	public static string TotalCoins="TotalCoinsB";
	public static string Selected_Level="Selected_LevelA";
	public static string SelectedGameMode="SelectedGameModeA";
	public static string SelectedPlayer="SelectedPlayerA";
	public static string LevelStars="LevelStarsA";
	public static string Upgrade_HairM="Upgrade_HairMA";
	public static string Upgrade_JacketsM="Upgrade_JacketsMA";
	public static string Upgrade_TattooM="Upgrade_TattooMA";
	public static string Upgrade_GloveM="Upgrade_GlovesMA";
	public static string Upgrade_ShoeM="Upgrade_ShoeMA";
	public static string Upgrade_StaminaM="Upgrade_StaminaMA";

	public static string Upgrade_PunchvalSuperMan="Upgrade_PunchvalSuperManA";
	public static string Upgrade_HealthvalSuperMan="Upgrade_HealthvalSuperManA";
	public static string Upgrade_HealthPriceSuperMan="Upgrade_HealthPriceSuperManA";
	public static string Upgrade_ShieldvalSuperMan="Upgrade_ShieldvalSuperManA";
	public static string Upgrade_ShieldPriceSuperMan="Upgrade_ShieldPriceSuperManA";
	public static string Upgrade_HealthUpSuperMan="Upgrade_HealthUpSuperManA";
	public static string Upgrade_HairM2="Upgrade_HairMA2";
	public static string Upgrade_JacketsM2="Upgrade_JacketsMA2";
	public static string Upgrade_TattooM2="Upgrade_TattooMA2";
	public static string Upgrade_GloveM2="Upgrade_GlovesMA2";
	public static string Upgrade_ShoeM2="Upgrade_ShoeMA2";
	public static string Upgrade_StaminaM2="Upgrade_StaminaMA2";
	public static string Upgrade_PunchvalSpider="Upgrade_PunchvalSpiderA";
	public static string Upgrade_HealthvalSpider="Upgrade_HealthvalSpiderA";
	public static string Upgrade_HealthPriceSpider="Upgrade_HealthPriceSpiderA";
	public static string Upgrade_ShieldvalSpider="Upgrade_ShieldvalSpiderA";
	public static string Upgrade_ShieldPriceSpider="Upgrade_ShieldPriceSpiderA";
	public static string Upgrade_HealthUpSpider="Upgrade_HealthUpSpiderA";
	public static string Upgrade_HairM_Sel="Upgrade_HairM_SelA";
	public static string Upgrade_JacketsM_Sel="Upgrade_JacketsM_SelA";
	public static string Upgrade_TattooM_Sel="Upgrade_TattooM_SelA";
	public static string Upgrade_GloveM_Sel="Upgrade_GlovesM_SelA";
	public static string Upgrade_ShoeM_Sel="Upgrade_ShoeM_SelA";
	public static string Upgrade_HairM2_Sel="Upgrade_HairM2_SelA";
	public static string Upgrade_JacketsM2_Sel="Upgrade_JacketsM2_SelA";
	public static string Upgrade_TattooM2_Sel="Upgrade_TattooM2_SelA";
	public static string Upgrade_GloveM2_Sel="Upgrade_GlovesM2_SelA";
	public static string Upgrade_ShoeM2_Sel="Upgrade_ShoeM2_SelA";

	public static string Upgrade_HairF="Upgrade_HairFA";
	public static string Upgrade_JacketsF="Upgrade_JacketsFA";
	public static string Upgrade_TattooF="Upgrade_TattooFA";
	public static string Upgrade_GloveF="Upgrade_GlovesFA";
	public static string Upgrade_ShoeF="Upgrade_ShoeFA";
	public static string Upgrade_StaminaF="Upgrade_StaminaFA";

	public static string Upgrade_HairF_Sel="Upgrade_HairF_SelA";
	public static string Upgrade_JacketsF_Sel="Upgrade_JacketsF_SelA";
	public static string Upgrade_TattooF_Sel="Upgrade_TattooF_SelA";
	public static string Upgrade_GloveF_Sel="Upgrade_GlovesF_SelA";
	public static string Upgrade_ShoeF_Sel="Upgrade_ShoeF_SelA";
	public static string[] UnlockSpecialPowerAt=new string[3]{"UnlockSpecialPowerAtA1",
														"UnlockSpecialPowerAtA2",
														"UnlockSpecialPowerAtA3"};

	public static string IsNeedTut="IsNeedTutA";
	public static string IsWelcome="IsWelcomeA";
	public static string IsLaraUnlckd="IsLaraUnlckdA";
	public static string IsRandyUnlckd="IsRandyUnlckdA";
	public static string UnlockedPowerUps="UnlockedPowerUpsA";
	/// <summary>
	/// Not a PlayerPrefs key: other scenes set it as a plain marker, which MenuManager.Start reads
	/// and then clears.
	/// </summary>
	public static string CameFrom=string.Empty;
	public static int[] LaraLevels={32,311,317};
    /// <summary>
    /// Male1Levels and Male2Levels split levels 1 to 30 between them with no overlap, so every
    /// level from 1 to 30 is in exactly one list.
    /// </summary>
    public static int[] Male2Levels = new int[15] {1,2,4,6,8,10,13,15,18,20,22,24,26,28,30};
    public static int[] Male1Levels = new int[15] { 3, 5, 7, 9, 11, 12, 14, 16, 17, 19, 21, 23, 25, 27, 29 };
    /// <summary>
    /// LoadGame maps levels 5i+1 to 5i+5 to Themes[i], so the order of this array sets which scene
    /// each block of five levels loads.
    /// </summary>
    public static string[] Themes= new string[6] {"F_Theme_4",
                                                  "F_Theme_6",
                                                  "F_Theme_3",
                                                  "F_Theme_5",
                                                  "F_Theme_1",
                                                  "F_Theme_2"};
    
    public static int LevelFailTimes=0;
    public static string Level_FailsCount="Level_FailsCountAA";
    public static string Count_Punches="Count_PunchesA";
    public static string Count_Kicks="Count_KicksA";
}
