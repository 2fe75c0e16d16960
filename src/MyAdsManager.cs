/*
 * Acts as the game's single entry point for ads, rewards, purchases, coins and social prompts,
 * forwarding nearly every call to the AdsManager, PlayGameServicesHandler, Purchaser or
 * ExternalInterfaceHandler singletons. Awake publishes the component through the static myScript
 * and subscribes to the sign-in event. Start loads the PlayerPrefs key under which the coin
 * balance is stored, so the coin methods depend on Start having run. Reward-video success
 * callbacks either add coins here or report the reward kind through ExternalInterfaceHandler. Rate
 * and share prompts are scheduled by level number with Invoke, and the discount check keeps its
 * toggle state in PlayerPrefs.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour {

    //Manager Script
    public static MyAdsManager myScript;

    //AppFlyers Parse
    public enum AppsFlyerStates { None, InAppSucces, InAppFail, LC, LF, AchUnlocked };

    //PopUp Types
    public enum PopUpTypes { Native, Design };
    public PopUpTypes PopUpType;

    //Profile Type
    public enum eProfile { Integer = 0, OBMENO, Caltavo};
    public eProfile Profile;

    //CustomVariable
    string TotalCoins;
    /// <summary>
    /// Check_DiscountPopUp evaluates its toggle only while this is false; being static, it is
    /// shared by every instance and outlives a scene change.
    /// </summary>
    public static bool Is_OnlyOnce = false;
    /// <summary>
    /// Used as a PlayerPrefs key: InAppSucces writes it when the last product is bought, and
    /// Check_DiscountPopUp treats the key's presence as the discount already purchased.
    /// </summary>
    public static string IsDiscPurhcased = "IsDiscPurhcasedA";

    private void Awake()
    {
        // The last instance to run Awake is the one reachable through myScript.
        myScript = this;
        // From here on, every sign-in result reaches AuthenticationResponse, which relays it to
        // ExternalInterfaceHandler as signed-in or signed-out.
        PlayGameServicesHandler.PlayGamesSignInEvent += AuthenticationResponse;
    }

    private void OnDestroy()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent -= AuthenticationResponse;
    }

    // Use this for initialization
    void Start() {
        // TotalCoins holds a PlayerPrefs key name, not a balance; Add_Coins and Get_Coins read and
        // write the balance under this key.
        TotalCoins = MyGamePrefs.TotalCoins;
    }

    //Google Authendication 
    void Call_GPAuthenticate() {
        // A sign-in is started only when the player is not already signed in, so repeated calls do
        // not authenticate again.
        if (!PlayGameServicesHandler.Instance.IsSignedIn) {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }
    }

    public void Call_Authenticate() {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick(); 
    }

    public void ShowGPlusBtn() {
    }

    public void HideGPlusBtn() {
    }

    //LeaderBoard Call
    public void Call_AchShow() {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    public void Call_LbShow() {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }

    public void AchievementSubmit(int id)  //Call this function.
    {
        PlayGameServicesHandler.Instance.UnlockAchievement(id);
    }

    /// <summary>
    /// Two overloads let both int and long scores reach the leaderboard without a cast at the
    /// caller.
    /// </summary>
    public void Push_LB(int score) {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score, null);
    }
	public void Push_LB(long score) {
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
	}

    public void AuthenticationResponse(bool isLogIn) {
        if (isLogIn) {
            ExternalInterfaceHandler.Instance.OnSignedInResponse();
        }
        else {
            ExternalInterfaceHandler.Instance.OnSignedOutResponse();
        }
    }

    //Sets Ads Status Accordingly
    public void MenuAd(int CurrentLevel) {  // Call this For MenuAds
        // Menu and in-game ad status is set only on Android; the level-complete and level-fail
        // methods below have no platform check.
        if (Application.platform == RuntimePlatform.Android) {
            // If AdsManager does not exist yet, the request is dropped without error.
            if (AdsManager.Instance != null)
                AdsManager.Instance.SetStatus(ReachedPage.Menu, CurrentLevel);
        }
    }

    public void IngameAd(int CurrentLevel) {  // Call This For GameAds
        if (Application.platform == RuntimePlatform.Android) {
            if (AdsManager.Instance != null)
                AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
        }
    }

    public void LevelCompAd(int CurrentLevel) //Call This For Level Complete Ads
    {
        // The wait comes from AdsManager's levelCompleteAdDelay, so the level-complete ad status
        // is set after that delay rather than at once.
        if (AdsManager.Instance != null)
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, CurrentLevel);
        ShowGPlusBtn();
    }

    public void LevelFailAd(int CurrentLevel) //Call This For Level Fail Ads
    {
        Debug.Log("ADS CALL::");
        if (AdsManager.Instance != null)
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, CurrentLevel);
        ShowGPlusBtn();
    }

    //Video Ads Call:-
    public void Call_RewardVideo(RewardType _videotype) {
        AdsManager.Instance.ShowRewardedVideo(_videotype);

    }

    /// <summary>
    /// Maps a button index to a RewardType: 0 Coins, 1 Unlock, 2 WatchToResume, 3 DoubleReward. For
    /// example, passing 2 requests a resume video, while passing 4 or any other value shows
    /// nothing, so ShopVideo cannot be reached this way.
    /// </summary>
    public void Call_RewardVideo(int _videotype) {
        switch (_videotype) {
            case 0:
                AdsManager.Instance.ShowRewardedVideo(RewardType.Coins); //watch and earn
                break;
            case 1:
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);  //character/level upgrade or unlock
                break;
            case 2:
                AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);  //watch and resume
                break;
            case 3:
                AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);  //watch and double reward
                break;
        }
    }

    /// <summary>
    /// Watch-and-earn is the one reward handled here: it credits 500 coins through Add_Coins, which
    /// also refreshes the coin text, and then queues the toast.
    /// </summary>
    public void VideoSucces_WatchandEarn() {
        Add_Coins(500);
        ShowToastMsg("Congratulations you got 500 Cash..");
    }

    //Video Success callbacks TO ADD AND EARN, UNLOCK RETUIRED, RESUME'
    public void VideoSucces_UpgradeUnlock() {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(eVIDEO_ADS_STATE.CharacterUnlock);
    }

    public void VideoSucces_ResumeGame() {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(eVIDEO_ADS_STATE.ResumeGame);
    }

	public void VideoSucces_DoubleReward() {
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(eVIDEO_ADS_STATE.DoubleReward);
	}

	public void VideoSucces_ShopCoins() {
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(eVIDEO_ADS_STATE.ShopVideo);
	}

    //COINS PACK, NO ADS
    public void Call_PuchaseCheck(int _value) {
        Purchaser.Instance.BuyProductID(_value);   //send the productIndes from Admanager inpact list  [Call Function From Event Here]
    }

    public void InAppSucces(int _inAppId) {
        // The last entry of productIds is treated as the discount pack: with five products, id 4
        // writes the flag that makes Check_DiscountPopUp return false from then on.
        if (_inAppId == AdsManager.Instance.productIds.Length - 1)
            PlayerPrefs.SetString(IsDiscPurhcased, "true");
        // Every successful purchase, whether it is the discount or not, reports back with a None
        // button state and empty text.
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.None, string.Empty);

    }

    public void Set_InAppPrice(Text _text, int _idcount) { 
        // The price text is read from PlayerPrefs under the product's id string and falls back to
        // "Buy" when nothing is stored; _idcount must be a valid index into productIds.
        _text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id, "Buy");
    }

    public void InAppPacks_Succes(int CoinsCount) {
    }

    public void UnlockAll_Levels() {
    }

    public void UnlockAll_Upgrades() {
    }

    public void UnlockAll_UpgradesnLevels() {
        UnlockAll_Upgrades();
        UnlockAll_Levels();
    }

    //Share And Rate WithDelay Scripts
    public void Check_MoreGamesLink() {
        AdsManager.Instance.ShowMoreGames();
    }

    //Rate
    public void CheckRate(int CurrentLevel, float Delay) {
        // Every entry is scanned, so a level listed twice schedules the prompt twice, and a level
        // that is not listed schedules nothing.
        for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++) {
            if (AdsManager.Instance.rateLevels[i] == CurrentLevel) {
                // Invoke finds the method by its name string, so renaming CallRateAfterDelay stops
                // the prompt without a compile error.
                Invoke("CallRateAfterDelay", Delay);
            }
        }
    }

    //Share ADs:-
    public void CheckShare(int CurrentLevel, float Delay) {
        for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++) {
            if (AdsManager.Instance.shareLevels[i] == CurrentLevel) {
                // As with rate, the method is found by name and duplicate level entries schedule
                // more than one share prompt.
                Invoke("CallShareAfterDelay", Delay);
            }
        }
    }

    void CallRateAfterDelay() {
        // Nothing is shown once AdsManager reports the game as rated, and only the Native popup
        // type shows anything; Design does nothing here.
        if (!AdsManager.Instance.IsRated) {
            if (PopUpType == PopUpTypes.Native) {
                Native_Rate();
            }
        }
    }

    void CallShareAfterDelay() {
        if (!AdsManager.Instance.IsShared) {
            if (PopUpType == PopUpTypes.Native) {
                Native_Share();
            }
        }
    }

    //Social Media Calls
    public void Call_FBLike() {
        Application.OpenURL("https://www.facebook.com/caltavogames/");
    }

    public void Call_FbShare() {
        Debug.Log("Share");
        FacebookHandler.Instance.Share();
    }

    public void ShowPromoPopup() {
        AdsManager.Instance.ShowPromoPopup();
    }

    //Coin Editings
    public void Add_Coins(int _coins) {
        // The balance is read, added to and written back; a missing key reads as 0, so a first
        // credit of 500 stores 500 before the on-screen text is refreshed.
        PlayerPrefs.SetInt(TotalCoins, (PlayerPrefs.GetInt(TotalCoins) + _coins));
        UpdateInGameCoinText();
    }

    public int Get_Coins() {
        return PlayerPrefs.GetInt(TotalCoins);
    }

    //Native Calls
    public void Native_Share() {
        AdsManager.Instance.ShowShareDialog();
    }

    //Sharing with Level Parameter
    public void Native_Share(int _currentlevel) {
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }

    public void Native_Rate() {
        AdsManager.Instance.ShowRateDialog();
    }

    public void ShowToastMsg(string _string) {
        // The zero-delay overload goes through the same coroutine as the delayed one, so both
        // reach AdsManager.ShowToast the same way.
        StartCoroutine(ShowToastMessage(_string, 0f));
    }

    public void ShowToastMsg(string _string,float _delay) {
        StartCoroutine(ShowToastMessage(_string, _delay));
    }

    IEnumerator ShowToastMessage(string _string, float _delay) {
        yield return new WaitForSeconds(_delay);
        AdsManager.Instance.ShowToast(_string);
    }

    public void UpdateInGameCoinText() {
        // Either manager may be null, so each one's coin text is refreshed only if it is present.
        if (MenuManager.myScript != null)
            MenuManager.myScript.SetCoinsText();
        if (GameManager.myScript != null)
            GameManager.myScript.SetCoinsText();

    }

    public void CheckInAppBtns() {
    }

    //Show PopUp only once
    [HideInInspector]
    public bool Check_DiscountPopUp() {
        // When Is_OnlyOnce is true, the whole check is skipped and the method returns false.
        if (Is_OnlyOnce == false)
        {
            // If the purchased-flag key is absent, the discount has not been bought yet, so the
            // popup may still be offered.
            if (!PlayerPrefs.HasKey(IsDiscPurhcased))
            {
                Is_OnlyOnce = false;
                // AdsManager's isneeddiscpopup must equal 1 for the popup to be offered at all.
                if (AdsManager.Instance.isneeddiscpopup == 1)
                {
                    // ISNEED_DISC flips on every call, so the popup is offered on every second
                    // call: an unset key reads as 0, the first call stores 1 and returns false,
                    // and the second stores 0 and returns true.
                    if (PlayerPrefs.GetInt("ISNEED_DISC") == 1)
                    {
                        PlayerPrefs.SetInt("ISNEED_DISC", 0);
                        Debug.Log("TRUE1");
                        return true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("ISNEED_DISC", 1);
                        Debug.Log("False 1");
                        return false;
                    }
                }
                else
                {
                    Debug.Log("FALSE 2");
                    return false;
                }
            }
            else
            {
                Debug.Log("FALSE 3");
                return false;
            }
        }
       Debug.Log("FALSE 3");
       return false;


    }

    //Cheat --Test Puposes--
    public void OnUnlockCheat(int id)
    {
        if (id == 1)
        { }
        else if (id == 2) { }
        else if (id == 3)
        {
            // Only id 3 has an effect, crediting 100000 coins through Add_Coins, which also
            // refreshes the coin text.
            Add_Coins(100000);
        }

    }
}
