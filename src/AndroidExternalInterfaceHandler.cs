/*
 * Routes requests from the game's screens to ad, purchase, social, rating and Play Games helpers,
 * and answers the game's questions about prices, popup texts and status flags. OnAdsRelatedCalls
 * stores the level number, then picks one of four private ad helpers that pass that number on.
 * OnExternalCallFromGame and OnPGSRelatedCalls map each button state to one helper call. Almost
 * every action first checks that MyAdsManager.myScript exists and quietly does nothing when it
 * does not. The getter methods take no action; they read AdsManager, SocialButtonEvents,
 * PlayGameServicesHandler and PlayerPrefs and fall back to a default value.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class AndroidExternalInterfaceHandler : ExternalInterfaceHandler
{
    /// <summary>
    /// Level number from the latest OnAdsRelatedCalls call. The private ad helpers read it, so it
    /// must be set before they run.
    /// </summary>
    int AdLevelNo;

    public AndroidExternalInterfaceHandler():base()
    {
    }

    /// <summary>
    /// Stores levelNo before the switch so the chosen helper can read it. An unmatched state still
    /// overwrites AdLevelNo but shows nothing.
    /// </summary>
    public override void OnAdsRelatedCalls(eADS_STATE mAdsState, int levelNo)
    {
        Debug.Log("Ads State::" + mAdsState);
        AdLevelNo = levelNo;
        switch (mAdsState)
        {
            case eADS_STATE.GamePlay:
                InGame_Ad_INT();
                break;
            case eADS_STATE.LevelComplete:
                LC_AD();
                break;
            case eADS_STATE.LevelFailed:
                LF_AD();
                break;
            case eADS_STATE.Menu:
                Menu_Ad_INT();
                break;
            default:
                break;
        }
    }

    // Button Actions.....
    public override void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null)
    {
        // Only writes to the log. The switch below does the dispatch.
        Debug.Log("::" + _touchState + "callBck: " + onCallBack);

        // The state is stored before any dispatch, even for states that do nothing, so the
        // inherited field always holds the latest request.
        mButtonState = _touchState;

        // A null callback leaves the earlier OnInterfaceCallback in place, so a later call without
        // a callback keeps the previous handler.
        if(onCallBack != null)
        {
            OnInterfaceCallback = onCallBack;
        }

        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.HideGPlus:
                // The same guard appears in every MyAdsManager branch. When the instance is
                // missing, the button press is dropped and no error is raised.
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.HideGPlusBtn();
                }
                break;
            case eBUTTON_CALL_STATE.ShowGPlus:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.ShowGPlusBtn();
                }
                break;
            case eBUTTON_CALL_STATE.PromoCode:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.ShowPromoPopup();
                }
                break;
            // These four cases all call Call_RewardVideo and differ only in the RewardType they
            // pass.
            case eBUTTON_CALL_STATE.ResumeVideoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_RewardVideo(RewardType.WatchToResume);
                }
                break;
            case eBUTTON_CALL_STATE.RewardVideoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_RewardVideo(RewardType.DoubleReward);
                }
                break;
            case eBUTTON_CALL_STATE.CoinVideoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_RewardVideo(RewardType.Coins);
                }
                break;
            case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_RewardVideo(RewardType.Unlock);
                }
                break;
            // Each pack passes a fixed int to Call_PuchaseCheck. CoinPack1 to CoinPack6 pass 5 to
            // 10 in order.
            case eBUTTON_CALL_STATE.CoinPack1:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(5);
                }
                break;
            case eBUTTON_CALL_STATE.CoinPack2:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(6);
                }
                break;
            case eBUTTON_CALL_STATE.CoinPack3:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(7);
                }
                break;
            case eBUTTON_CALL_STATE.CoinPack4:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(8);
                }
                break;
            case eBUTTON_CALL_STATE.CoinPack5:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(9);
                }
                break;
            case eBUTTON_CALL_STATE.CoinPack6:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(10);
                }
                break;
            // These cases match but do nothing, so those buttons have no effect.
            case eBUTTON_CALL_STATE.CoinPack9:
                break;
            case eBUTTON_CALL_STATE.CoinPack10:
                break;
            case eBUTTON_CALL_STATE.ShopVideoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_RewardVideo(RewardType.ShopVideo);
                }
                break;
            case eBUTTON_CALL_STATE.Discount:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(11);
                }
                break;
            // NoAds passes the same argument as CoinPack1 and Unlock_SP1, so all three requests
            // reach Call_PuchaseCheck the same way.
            case eBUTTON_CALL_STATE.NoAds:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(5);
                }
                break;
            // These unlock states pass their products' indices 0 to 4, the values just below the coin packs.
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(0);
                }
                break;
            case eBUTTON_CALL_STATE.UnlockAllSpiderUpgrades:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(1);
                }
                break;
            case eBUTTON_CALL_STATE.UnlockAllSupermanUpgrades:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(2);
                }
                break;
            case eBUTTON_CALL_STATE.UnlockAllUpgrades:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(3);
                }
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(4);
                }
                break;
            case eBUTTON_CALL_STATE.MoreGames:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Check_MoreGamesLink();
                }
                break;
            case eBUTTON_CALL_STATE.FBShare:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_FbShare();
                }
                break;
            case eBUTTON_CALL_STATE.FBLike:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_FBLike();
                }
                break;
            case eBUTTON_CALL_STATE.WhatsAppShare:
                // This branch checks BigCodeLibHandler.Instance, not MyAdsManager, before sending
                // the fixed share text.
                if(BigCodeLibHandler.Instance)
                {
                    BigCodeLibHandler.Instance.WhatsAppShare("Play and Check the game.");
                }
                break;
            case eBUTTON_CALL_STATE.FreeCash_GPlus:
                break;
            // The free-cash states each call one SocialButtonEvents method. The matching flags are
            // read back in getSocialButtonStatus.
            case eBUTTON_CALL_STATE.FreeCash_FB:
                if (SocialButtonEvents.Instance)
                {
                    SocialButtonEvents.Instance.LikeGame();
                }
                break;
            case eBUTTON_CALL_STATE.FreeCash_Insta:
                if (SocialButtonEvents.Instance)
                {
                    SocialButtonEvents.Instance.InstagramFollow();
                }
                break;
            case eBUTTON_CALL_STATE.FreeCash_twitter:
                if (SocialButtonEvents.Instance)
                {
                    SocialButtonEvents.Instance.Follow();
                }
                break;
            case eBUTTON_CALL_STATE.FreeCash_Youtube:
                if (SocialButtonEvents.Instance)
                {
                    SocialButtonEvents.Instance.Subscribe();
                }
                break;
            case eBUTTON_CALL_STATE.Rate:
                // This branch has no null guard, so AdsManager.Instance must exist whenever Rate
                // is pressed.
                AdsManager.Instance.RateGame();
                break;
            case eBUTTON_CALL_STATE.Share_Normal:
                break;
            case eBUTTON_CALL_STATE.FB_Share_NEWSDK:
                break;
            // Unlock_SP1 to Unlock_SP4 pass 5 to 8, the same values as CoinPack1 to CoinPack4.
            case eBUTTON_CALL_STATE.Unlock_SP1:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(5);
                }
                break;
            case eBUTTON_CALL_STATE.Unlock_SP2:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(6);
                }
                break;
            case eBUTTON_CALL_STATE.Unlock_SP3:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(7);
                }
                break;
            case eBUTTON_CALL_STATE.Unlock_SP4:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_PuchaseCheck(8);
                }
                break;
            default:
                break;
        }
    }

    public override void ShowToastMsg(string description)
    {
        // No null guard. MyAdsManager.myScript must exist before this is called.
        MyAdsManager.myScript.ShowToastMsg(description);
    }

    /// <summary>
    /// ScoreVal defaults to 0 and only SubmitScore and SubmitAchievement use it. Other states
    /// ignore it.
    /// </summary>
    public override void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal=0)
    {
        // Unlike the button dispatcher, this does not change mButtonState or the callback.
        Debug.Log("::" + _touchState);
        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.SignIn:
                
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_Authenticate();
                }
                break;
            case eBUTTON_CALL_STATE.ShowAchievement:
                
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_AchShow();
                }
                break;
            case eBUTTON_CALL_STATE.ShowLeaderboard:
                
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_LbShow();
                }
                break;
            case eBUTTON_CALL_STATE.SubmitScore:
                
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Push_LB(ScoreVal);
                }
                break;
            case eBUTTON_CALL_STATE.SubmitAchievement:
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.AchievementSubmit(ScoreVal);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the text for a buy button, "Buy" by default.
    /// </summary>
    public override string getStringForBuyButtons(int buttonId)
    {
        string mStr = "Buy";

        // The guard checks MyAdsManager.myScript, but the read goes through AdsManager.Instance.
        if (MyAdsManager.myScript)
        {
            // buttonId indexes productIds, and that entry's id is the PlayerPrefs key. For
            // example, buttonId 2 reads the string stored under productIds[2].id. If nothing is
            // stored under the key, the text is "Buy". buttonId must be a valid index into
            // productIds.
            mStr = PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");
        }

        return mStr;
    }

    // Android Functionality
    void InGame_Ad_INT()
    {
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.IngameAd(AdLevelNo);
        }
    }

    void Menu_Ad_INT()
    {
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.MenuAd(AdLevelNo);
        }
    }
    void LC_AD()
    {
        // Same effect as the truthiness checks in the other helpers, written as an early return.
        if (MyAdsManager.myScript == null)
            return;
        MyAdsManager.myScript.LevelCompAd(AdLevelNo);
    }

    void LF_AD()
    {
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.LevelFailAd(AdLevelNo);
        }
    }

    // Call For Pop UPs
    public override string getStringForPopUps(eBUTTON_CALL_STATE buttonId)
    {
        // Any state other than Rate, FBShare or Discount gets "Buy", even though it is a popup
        // text and not a price.
        string mStr = "Buy";

        if (buttonId == eBUTTON_CALL_STATE.Rate)
        {
            // The text comes straight from AdsManager fields, so it reflects whatever AdsManager
            // holds at the time of the call.
            mStr = AdsManager.Instance.rateMessage;
        }
        else if (buttonId == eBUTTON_CALL_STATE.FBShare)
        {
            mStr = AdsManager.Instance.shareMessage;
        }
        else if(buttonId == eBUTTON_CALL_STATE.Discount)
        {
            mStr = AdsManager.Instance.discountDescription;
        }

        return mStr;
    }

    // Social Button Handler...
    public override bool getSocialButtonStatus(eBUTTON_CALL_STATE mState)
    {
        // Unhandled states return false.
        bool returnStatus = false;

        switch (mState)
        {
            case eBUTTON_CALL_STATE.Discount:

                // No branch here has a null guard. The instance each case reads must exist when
                // that state is asked about.
                returnStatus = MyAdsManager.myScript.Check_DiscountPopUp();
                break;
            case eBUTTON_CALL_STATE.Rate:
                // Unlike getRateShareStatus, this returns the raw rated flag and ignores the
                // level.
                returnStatus = (AdsManager.Instance.IsRated);
                break;
            case eBUTTON_CALL_STATE.FreeCash_FB:
                returnStatus = SocialButtonEvents.Instance.getSocialButtonsStatus(SocialEnumType.Like);
                break;
            case eBUTTON_CALL_STATE.FreeCash_Insta:
                returnStatus = SocialButtonEvents.Instance.getSocialButtonsStatus(SocialEnumType.InstagramFollow);
                break;
            case eBUTTON_CALL_STATE.FreeCash_twitter:
                returnStatus = SocialButtonEvents.Instance.getSocialButtonsStatus(SocialEnumType.Follow);
                break;
            case eBUTTON_CALL_STATE.FreeCash_Youtube:
                returnStatus = SocialButtonEvents.Instance.getSocialButtonsStatus(SocialEnumType.Subscribe);
                break;
            case eBUTTON_CALL_STATE.SignIn:
                // Reports the sign-in state without trying to sign in. Authentication starts only
                // through OnPGSRelatedCalls with SignIn.
                returnStatus = PlayGameServicesHandler.Instance.IsSignedIn;
                break;
            default:
                break;
        }

        return returnStatus;
    }

    // FB Share and RATENOW Status....
    public override bool getRateShareStatus(eBUTTON_CALL_STATE mState, int levelNo)
    {
        // Unhandled states return false.
        bool returnStatus = false;

        switch (mState)
        {
            case eBUTTON_CALL_STATE.Rate:
                // Both conditions must hold. For example, if rateLevels contains 3 and IsRated is
                // false, level 3 returns true and level 4 returns false. Once IsRated is true,
                // every level returns false.
                if (!AdsManager.Instance.IsRated && AdsManager.Instance.rateLevels.Contains(levelNo))
                {
                    returnStatus = true;
                }
                break;
            case eBUTTON_CALL_STATE.FBShare:
                // Same rule for sharing, using IsShared and shareLevels.
                if (!AdsManager.Instance.IsShared && AdsManager.Instance.shareLevels.Contains(levelNo))
                {
                    returnStatus = true;
                }
                break;
            default:
                break;
        }

        return returnStatus;
    }
}
