/*
 * Sells a stepwise health upgrade whose level (0 to 5) is saved as an int in PlayerPrefs. Each
 * level is bought with coins or unlocked after a per-level number of videos.
 * Set_CurrentHealthUpgrade reloads the level, draws two fill bars and the x/12 label, and calls
 * Check_HealthUpgrade to refresh the price, video count and buttons. Both unlock paths raise
 * CurrentHealthUpval by one, save it and then call Set_CurrentHealthUpgrade, so the screen is
 * redrawn from the stored level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_HealthCharSPider : MonoBehaviour {
	public static Upgrade_HealthCharSPider myScript;
	/// <summary>
	/// Key of the per-level video-count string, one character per level. Start seeds it from
	/// UpgradeManager.UnlockVideoCount_HealthUpSpider.
	/// </summary>
	public static string VideoCount_HealthUpPref = "VideoCount_HealthUpPrefA";

	public Image FillBar_Green;
	public Image FillBar_Red;
	public int TotalHealthUpval;
	public int CurrentHealthUpval;
	public int[] Prices_Punchval;
	public Text PricePunch;
	public Text VideoCountPunch;
	public GameObject Btn_HealthUpBuy;
	public GameObject Btn_HealthUpVideo;
	public GameObject Btn_PowerFull;
	public Text Text_HealthUpValue;
	public Text Text_Increseval;
	public int[] mi_Increaseval;
	public float[] BarUpgradeValues;

	void Awake () {
		myScript = this;
	}

	void Start () {
		if (RS_SetPrefsHash.myScript) {
			RS_SetPrefsHash.myScript.SetHashPrefs_String (VideoCount_HealthUpPref, UpgradeManager.myScript.UnlockVideoCount_HealthUpSpider);
		}
	}

	public void Set_CurrentHealthUpgrade () {
		CurrentHealthUpval = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthUpSpider);
		// Green shows the reached level and red the next one, so BarUpgradeValues needs six
		// entries for levels 0..5. At level 5, red is drawn full.
		FillBar_Green.fillAmount = BarUpgradeValues [CurrentHealthUpval];
		if (CurrentHealthUpval < 5) {
			FillBar_Red.fillAmount = BarUpgradeValues [CurrentHealthUpval + 1];
		} else {
			FillBar_Red.fillAmount = 1;
		}
		// Level n shows as (n+1)*2 out of 12: level 0 gives 2/12 and level 5 gives 12/12.
		Text_HealthUpValue.text = "" + ((CurrentHealthUpval + 1) * 2) + "/12";
		UpgradeManager.myScript.Check_UpgradeTypeM2 (5);
		Check_HealthUpgrade ();
		InAppChecker.myScript.Check_AllInApps ();
	}

	public void Purchase_HealthUpgradeVal () {

		// Prices are indexed by the current level, so Prices_Punchval[2] is the cost of going from
		// level 2 to 3. SetCoins gets the negated price to deduct it.
		if (MenuManager.myScript.GetCoins() >= Prices_Punchval [CurrentHealthUpval]) {
			MenuManager.myScript.SetCoins(-Prices_Punchval [CurrentHealthUpval]);
			CurrentHealthUpval++;
			PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HealthUpSpider, CurrentHealthUpval);
			Check_HealthUpgrade ();
			Set_CurrentHealthUpgrade ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In ();
		}
	}

	public void Check_HealthUpgrade () {
		string s = PlayerPrefs.GetString (VideoCount_HealthUpPref);
		char[] tempVideoData = s.ToCharArray ();
		// Below level 5, every text comes from the entries for the current level. From level 5 on,
		// the buy and video buttons are hidden and the full state is shown.
		if (CurrentHealthUpval < 5) {
			VideoCountPunch.text = "Watch " + tempVideoData [CurrentHealthUpval] + " Video(s) \n To Upgrade";
			PricePunch.text = "" + Prices_Punchval [CurrentHealthUpval];
			Text_Increseval.text ="Icreases by " + mi_Increaseval [CurrentHealthUpval] + " %";
			Btn_HealthUpBuy.SetActive (true);
		} else if (CurrentHealthUpval >= 5) {
			Btn_HealthUpBuy.SetActive (false);
			Btn_HealthUpVideo.SetActive (false);
			Btn_PowerFull.SetActive (true);
			Text_Increseval.text ="Health Full ";
		}
	}

	//START HEALTH UPGRADE VIDEO RELATED STUFF
	public void Call_VideoStaminaM () {
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}

	/// <summary>
	/// Only the CharacterUnlockVideoAds state counts as a watched video.
	/// </summary>
	void VideoCallback (eBUTTON_CALL_STATE _state) {
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds) {
			VidoeSucceseCheck_HealthSpider ();
		}
	}

	public void VidoeSucceseCheck_HealthSpider () {
		string s = PlayerPrefs.GetString (VideoCount_HealthUpPref);
		char[] VideoData = s.ToCharArray ();
		// Decrements the current level's counter via TypeCasting and saves it. Once the re-read
		// value is zero or below, the level rises exactly as after a coin purchase.
		int tempVal = TypeCasting.CharToInt(VideoData [CurrentHealthUpval]);
		tempVal--;
		VideoData [CurrentHealthUpval] = TypeCasting.IntToChar(tempVal);
		PlayerPrefs.SetString (VideoCount_HealthUpPref, new string (VideoData));
		char[] upgData = PlayerPrefs.GetString (VideoCount_HealthUpPref).ToCharArray ();
		VideoCountPunch.text = "Watch " + upgData [CurrentHealthUpval] + " Video(s) \n To Unlock";
		if (TypeCasting.CharToInt(upgData [CurrentHealthUpval]) <= 0) {
			CurrentHealthUpval++;
			PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HealthUpSpider, CurrentHealthUpval);
			Check_HealthUpgrade ();
			Set_CurrentHealthUpgrade ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {
		}

	}
	//END HEALTH UPGRADE VIDEO RELATED STUFF
}
