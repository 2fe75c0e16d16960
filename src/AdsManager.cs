/*
 * Central singleton that turns store purchases, ad callbacks and dialog answers into game rewards
 * and saved PlayerPrefs flags. Screens call SetStatus, either directly or after a delay. SetStatus
 * shows an interstitial or a non-rewarded video for that screen, then preloads the next Admob
 * interstitial. Rewarded flows go through ShowRewardedVideo, which walks videoAdsPreference until
 * a network plays, after which VideoRewardSuccess grants according to the stored RewardType.
 * Native dialogs answer through AlertCallback and PromoCallback, which rely on the alertType saved
 * by ShowAlertDialog. canRequestAd and alternativeAdsString are shared by all the ad methods and
 * carry state from one screen to the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsManager : ReadXML {

    /// <summary>
    /// Lazily found on first access through FindObjectOfType, so it stays null while no AdsManager
    /// exists in a loaded scene.
    /// </summary>
    private static AdsManager _instance;
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }
    public static event CoinsAdded CoinsAddedEvent;
    public delegate void CoinsAdded(int total);
    /// <summary>
    /// Empty or "admob" means the next page listed for both networks gets an Admob interstitial;
    /// "others" means it gets a non-rewarded video. Only ShowAds flips it.
    /// </summary>
    string alternativeAdsString = string.Empty;    
    /// <summary>
    /// Last page passed to SetStatus; RequestAd preloads an interstitial only while this is InGame.
    /// </summary>
    ReachedPage currentPage;
    /// <summary>
    /// Decides what VideoRewardSuccess grants; None plays a skippable ad with no reward. Reset to
    /// None after every grant.
    /// </summary>
    RewardType currentRewardType;
    /// <summary>
    /// Action that AlertCallback runs on "yes". Only one dialog is tracked, so a newer
    /// ShowAlertDialog call overwrites it.
    /// </summary>
    AlertType alertType;
    /// <summary>
    /// Position in videoAdsPreference; -1 means no network has been tried yet.
    /// </summary>
    int videoPreferenceIndex;
    /// <summary>
    /// False during the cool-down after a video ad; MakeRequestAdAvailable sets it back after
    /// adtoAdDelay seconds.
    /// </summary>
    protected internal bool canRequestAd = true;

    void Awake ()
    {
        // Kept across scene loads so the Admob subscription and ad state survive. The subscription
        // lets a failed Admob video load fall through to the next network.
        DontDestroyOnLoad(gameObject);
        AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
    }

    void Start ()
    {
        StartCoroutine(LoadBaseXMLData());
        // The key is written only after a successful web call, so a failed report is retried on
        // the next launch.
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            StartCoroutine(IncreaseInstallCount());
        }
    }
    //IAP Methods Start
    public void PurchaseSuccess(string productId)
    {
        // The index of the matched product decides the grant. Indices 0 to 4 all remove ads; index
        // 4, for example, also maxes both upgrade sets and sets unlocked levels to 30. The
        // PlayerPrefs writes happen only when LevelSelManager or UpgradeManager is not loaded;
        // otherwise only InAppSucces runs.
        for(int i=0;i<productIds.Length;i++)
        {
            if (productId == productIds[i].id)
            {
                MyAdsManager.myScript.InAppSucces(i);
                if(i<5)
                {
                    PurchasedNoAds();
                }
                switch(i)
                {
                    case 0:
                        if(!LevelSelManager.myScript)
                        {
                            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 30);
                        }
                    break;
                    case 1:
                        if (!UpgradeManager.myScript)
                        {
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM2, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM2, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSpider, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSpider, 5);
                        }
                        break;
                    case 2:
                        if (!UpgradeManager.myScript)
                        {
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSuperMan, 5);
                        }
                        break;
                    case 3:
                        if (!UpgradeManager.myScript)
                        {
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM2, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM2, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSpider, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSpider, 5);
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSuperMan, 5);   
                        }
                        break;
                    case 4:
                        if (!UpgradeManager.myScript)
                        {
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM2, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM2, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSpider, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSpider, 5);
                            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, "111111");
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
                            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSuperMan, 5);
                        }
                        if (!LevelSelManager.myScript)
                        {
                            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 30);
                        }
                        break;
                }
            }
        }
        // Runs for every product id, matched or not.
        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Debug.Log ("purchased successfully : " + productId);
    }

    void PurchasedNoAds ()
    {
        // Only the key's presence matters; isPurchasedNoads never reads the value.
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    public bool isPurchasedNoads ()
    {
        if(PlayerPrefs.HasKey("NoAdsRequired"))
        {
            return true;
        }
        return false;
    }
    //IAP Methods End

    // Increase install count through a webcall
    IEnumerator IncreaseInstallCount ()
    {
        // The application identifier is sent as the query value. Any error leaves
        // CountIncreasedOnInstall unset.
        WWW www = new WWW("http://installs.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    #region Game Installation Checker method
    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }
    #endregion

    #region Coins Adding method
    public void AddCoins(int addCoins, bool showToast = false)
    {
        // The toast appears only for positive amounts when asked; coins are still passed on for
        // zero or negative values.
        if(showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Cash added successfully");
        }
        // Each UI refresh is guarded, so AddCoins works from any scene, including one where none
        // of these managers is loaded.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.Add_Coins(addCoins);
        }
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.UpdateInGameCoinText();
        }
        if (MenuManager.myScript)
        {
            MenuManager.myScript.SetCoinsText();
        }
    }
    #endregion

    #region Dialog Helper methods
    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        // Stored before the native dialog opens so that AlertCallback knows which action the
        // answer belongs to.
        alertType = currentAlert;
        if (string.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }
        // The final false shows a plain dialog without a text field.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        // The final true asks the native dialog for a text input field.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {
        string msg = "Enter Promo Code";
        // With promoCoins at zero or below, the prompt mentions no amount.
        if(promoCoins > 0)
        {
            msg = "Enter Promo Code and get " + promoCoins + " Cash for Free.!!";
        }
        ShowDialogWithEdittext(msg, "Ok", "Cancel");
    }

    void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        // The promo code match ignores case, but the cheat codes below must match exactly.
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.ToLower().Equals(promoSuccessCode.ToLower()))
        {
            // Redeemed codes are kept as one string joined by underscores, for example "_A_B", so
            // a code already in it, whole between two underscores, is refused.
            if(!(PlayerPrefs.GetString("PromoSuccessCodes", string.Empty) + "_").Contains("_" + promoSuccessCode + "_"))
            {
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promoSuccessCode);
                PromoSuccess();
                ShowToast("Promo code applied successfully, " + promoCoins + " Cash Added..!!");
            }
            else
            {
                ShowToast("Promo code is valid for one time");
            }          
        }
        else if (enteredCode.Equals("UNLOCKLEVEL$CHEAT"))
        {
            ShowToast("All Levels Unlocked");
            if (MyAdsManager.myScript)
            {
                // The cheat number passed on is 1 for levels, 2 for upgrades and 3 for cash.
                MyAdsManager.myScript.OnUnlockCheat(1);
            }
        } 
        else if (enteredCode.Equals("UNLOCKUPGRADES$CHEAT"))
        {
            ShowToast("All Upgrades Unlocked");
            if (MyAdsManager.myScript)
            {
                MyAdsManager.myScript.OnUnlockCheat(2);
            }
        }
        else if (enteredCode.Equals("UNLOCKCOINS$CHEAT"))
        {
            ShowToast("Cash Cheat Activated..!!");
            if (MyAdsManager.myScript) {
                MyAdsManager.myScript.OnUnlockCheat(3);
            }
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    void PromoSuccess()
    {
        AddCoins(promoCoins);
    }

    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        // Only "yes" acts, and alertType is not cleared afterwards.
        if (input.Equals("yes"))
        {
            switch(alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {
        }
    }
    #endregion

    #region Sharing methods
    public void ShowShareDialog()
    {             
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    public void ShowShareDialog(int currentLevel)
    {
        // Offers sharing only at levels listed in shareLevels.
        if (shareLevels.Contains(currentLevel))
        {
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    public void ShareCallback ()
    {
        // The bonus is paid once: the SharedAlready key is written with it. The toast and the
        // OnReturn notice run either way.
        if(!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None, string.Empty);
        ShowToast("Congratulations..! Game Shared Successfully..");        
    }

    public bool IsShared
    {
        get
        {
            return PlayerPrefs.HasKey("SharedAlready");
        }
    }

    #endregion

    #region Rating methods
    public void ShowRateDialog()
    {
        // The rate dialog is offered only until RatedAlready is set.
        if (!IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }
    public void ShowRateDialog(int currentLevel)
    {
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    public void RateGame()
    {
        // The store page opens on every call. The bonus and flag are applied once, when the page
        // is opened rather than when a rating is confirmed.
        Application.OpenURL("market://details?id=" + Application.identifier);
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated
    {
        get
        {
            return PlayerPrefs.HasKey("RatedAlready");
        }
    }
    #endregion


    #region Toast message helpers
    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    /// <summary>
    /// Handling more games package downloes, If it is downladed.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        //Do nothing If the game not installed.
        if (!isGameInstalled(currentPackageMoreGame))
        {
            return;
        }

        // Assign a downloaded package name in PlayerPrefs
        if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
        {
            // Installed packages are kept as one string joined by "#", for example "a#b".
            PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
        }
        else
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
        }

        // Add Coins Dictionary and show toast
        AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame], false);
        // currentPackageMoreGame must be a key of moreGamesPopupBundleIdsValues, because the
        // Dictionary indexer throws on a missing key.
        if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
        {
            ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");
        }

        // Remove the button so that the user can not install the game again.
        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);

        // Set the current texture and package name as null.
        currentPackageMoreGame = string.Empty;
        // Cleared so that a later resume cannot reward the same package again.
        moreGamesPopupTexture = null;

        // Save All the above assgined values to json file.
        StartCoroutine(SaveMoreGameDetails());
    }
    #endregion


    #region Rewarded videos
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;
        // Set to -1 so that the increment in ShowPreferenceVideo starts at the first preferred
        // network.
        videoPreferenceIndex = -1;
        ShowPreferenceVideo();
    }

    public void ShowPreferenceVideo ()
    {
        // Each call moves to the next network and gives up silently past the end. Example: with
        // [Admob, Unity], a failed Admob load calls AdmobVideoHandler(false), which moves to index
        // 1 and shows Unity.
        videoPreferenceIndex++;
        if (videoPreferenceIndex >= videoAdsPreference.Count)
        {
            return;
        }
        switch(videoAdsPreference[videoPreferenceIndex])
        {
            case VideoType.Unity:
                // A reward type of None means a filler ad, so a skippable one is used.
                if(currentRewardType == RewardType.None)
                {
                    UnityVideoHandler.Instance.ShowSkippableAd();
                }
                else
                {
                    UnityVideoHandler.Instance.ShowRewardedAd();
                }
            break;
            case VideoType.Admob:
                AdmobHandler.Instance.RequestRewardBasedVideo();
            break;
            case VideoType.Vungle:
                VungleAdsHandler.Instance.ShowRewardAd();
            break;
        }
    }
    void AdmobVideoHandler (bool loaded)
    {
        // Only failures advance the chain; a successful load waits for the Admob handler to play.
        if(!loaded)
        {
            ShowPreferenceVideo();
        }
    }
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        // For rewarded types MyAdsManager.myScript must exist, because these calls are not
        // null-checked.
        switch (currentRewardType)
        {
            case RewardType.None:
                break;
            case RewardType.Coins:
                MyAdsManager.myScript.VideoSucces_WatchandEarn();
                break;
            case RewardType.Unlock:
                MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
                break;
            case RewardType.WatchToResume:
                MyAdsManager.myScript.VideoSucces_ResumeGame();
                break;
            case RewardType.DoubleReward:
                MyAdsManager.myScript.VideoSucces_DoubleReward();
                break;
            case RewardType.ShopVideo:
                MyAdsManager.myScript.VideoSucces_ShopCoins();
                break;
        }
        // Reset so that a stray later callback grants nothing without a new request.
        currentRewardType = RewardType.None;
    }
    #endregion


    #region ReachedPage set and show Ads
    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    /// <summary>
    /// Waits delay seconds, then runs the normal SetStatus.
    /// </summary>
    IEnumerator SetStatus (ReachedPage page, float delay, int levelNum = 0)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }
    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        // Using PlayPrefs , I am just switching for first time login call back handling in this method.
        if (page == ReachedPage.Menu && !PlayerPrefs.HasKey("GameOpenedForFirstTime"))
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
            PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
        }

        currentPage = page;
        // ShowAds runs first, because a video it starts clears canRequestAd and so skips the
        // preload below.
        ShowAds((int)page);
        if (canRequestAd)
        {
            RequestAd();
        }
        CrashlyticsHandler.TrackEvent(page, levelNum);

        // A positive levelNum is logged together with the page name; otherwise only the page is
        // logged.
        if(levelNum > 0)
        {
            FirebaseAnalyticsHandler.TrackEvent(levelNum, page.ToString());
        }
        else
        {
            FirebaseAnalyticsHandler.TrackEvent(page.ToString());
        }
    }
    public void ShowMoreGames()
    {
        // A value containing "com." is treated as a package and opens its page; anything else is
        // treated as a publisher name to search for.
        if(moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
        }
    }
    /// <summary>
    /// Placements are matched by the page's enum number as text. Pages in both lists alternate:
    /// Admob shown, then "others", then a video, then "admob". The switch to "others" happens only
    /// when ShowIntersitial returns true, so a failed interstitial retries Admob next time.
    /// </summary>
    void ShowAds(int num)
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (admobPlacementsInfo.Contains(num.ToString()) && otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                if (AdmobHandler.Instance.ShowIntersitial())
                {
                    alternativeAdsString = "others";
                }
            }
            else
            {
                // During the cool-down the video is skipped and alternativeAdsString stays
                // "others".
                if (canRequestAd)
                {
                    canRequestAd = false;
                    alternativeAdsString = "admob";
                    StartCoroutine(MakeRequestAdAvailable());
                    ShowRewardedVideo(RewardType.None);
                }
            }
        }
        else if (admobPlacementsInfo.Contains(num.ToString()))
        {
            AdmobHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            if (canRequestAd)
            {
                canRequestAd = false;
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
        }
    }

    public IEnumerator MakeRequestAdAvailable()
    {
        // After the cool-down an interstitial preload is tried straight away.
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }   

    void RequestAd()
    {
        if (isPurchasedNoads())
        {
            return;
        }
        // Preloads only in game, and only when the next alternating slot belongs to Admob.
        if (currentPage == ReachedPage.InGame)
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
        }
    }
    #endregion


    void OnApplicationPause(bool isPaused)
    {
        // On resume, a pending partner-install flow is checked, and the flag is cleared whether or
        // not it was handled.
        if (!isPaused)
        {
            // It is not so good coding, just i used a variable to handle the more games 
            //  inside this event handler, instead of calling another maintained handler.
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }
}
