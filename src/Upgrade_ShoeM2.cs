/*
 * Manages a five-slot carousel for the second male character's shoes, unlockable with coins or by
 * watching videos. Ownership is one character per shoe in the Upgrade_ShoeM2 string, with '1'
 * meaning owned. Remaining video counts are kept in a parallel string under VideoCount_ShoeM2Pref.
 * Count_IShoe is the shoe on display, moved within 1..5 by the next/prev buttons. Check_ShoeM
 * rebuilds the buttons and labels for it after every change. A purchase or a finished video count
 * writes '1' and equips the shoe through Upgrade_ShoeM2_Sel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_ShoeM2 : MonoBehaviour
{

	public static Upgrade_ShoeM2 myScript;

	[Header ("MALE2 SHOE : ")]
	public GameObject[] Upgrades_Shoes;

	public int[] Price_ShoesM;
	public string[] ShoesNamesM;
	public Text Text_PriceShoeM;
	public Text Text_ShoeVideo;
	public Text Text_ShoeNameM;
	public GameObject Btn_ShoeBuy;
	public GameObject Btn_ShoeVideo;
	public GameObject Btn_NextShoe;
	public GameObject Btn_PrevShoe;
	public GameObject Btn_EquipShoe;
	public GameObject Btn_EquipedShoe;
	public GameObject ShoeBaseObjM;
	public GameObject[] Upgrade_ShoebjM;	

	
	/// <summary>
	/// This is the 1-based shoe shown. Check_ShoeM and the purchase methods index with
	/// Count_IShoe-1, so it must be 1..5 when they run.
	/// </summary>
	public int Count_IShoe;
	
	public static string VideoCount_ShoeM2Pref = "VideoCount_ShoeM2PrefA";

	void Awake ()
	{
		myScript = this;
	}

	void Start ()
	{
		if (RS_SetPrefsHash.myScript != null) {
			// When an RS_SetPrefsHash instance exists, it receives this key with UpgradeManager's
			// UnlockVideoCount_ShoeM2 before the first model refresh.
			RS_SetPrefsHash.myScript.SetHashPrefs_String (VideoCount_ShoeM2Pref, UpgradeManager.myScript.UnlockVideoCount_ShoeM2);
		}
		Set_SelectedShoes ();
	}

	
	public void Set_SelectedShoes ()
	{
		for (int i = 0; i < Upgrade_ShoebjM.Length; i++) {
			// The saved selection is compared with i unshifted: element 0 shows while nothing is
			// equipped, and element n shows for shoe n.
			if (i == PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeM2_Sel)) {
				Upgrade_ShoebjM [i].gameObject.SetActive (true);
			} else {
				Upgrade_ShoebjM [i].gameObject.SetActive (false);
			}
		}
		InAppChecker.myScript.Check_AllInApps ();
	}

	
	public void BtnAct_UpgradeNext ()
	{
		if (Count_IShoe < 5) {
			Count_IShoe++;
		}
		Check_ShoeM ();
		
	}

	public void BtnAct_UpgradePrev ()
	{
		if (Count_IShoe > 1) {
			Count_IShoe--;
		}
		Check_ShoeM ();
	}

	public void Set_UpgradeShoe ()
	{	
		char[] Temp = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeM2).ToCharArray ();

		// A stored 0 means no shoe has been equipped, so the carousel opens on shoe 1.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeM2_Sel) != 0) {
			Count_IShoe = (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeM2_Sel));	
		} else {
			Count_IShoe = 1;
		}
		UpgradeManager.myScript.Check_UpgradeTypeM2 (4);
		Check_ShoeM ();
	}

	public void Check_ShoeM ()
	{
		char[] VideoTemp = PlayerPrefs.GetString (VideoCount_ShoeM2Pref).ToCharArray ();
		char[] Temp = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeM2).ToCharArray ();
		// With Count_IShoe 2, for example, Upgrades_Shoes[1] grows to scale 1 over 0.25 s while
		// the other four shrink to 0.
		for (int i = 0; i < 5; i++) {
			if ((Count_IShoe - 1) == i) {
				iTween.ScaleTo (Upgrades_Shoes [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
			} else {
				iTween.ScaleTo (Upgrades_Shoes [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
			}
		}
		Text_ShoeNameM.text = ("" + ShoesNamesM [(Count_IShoe - 1)]);
		// An unowned shoe shows its price and remaining video count. Shoe 1 hides the buy button,
		// leaving only the video route.
		if (Temp [(Count_IShoe - 1)] != '1') {
			Btn_ShoeBuy.gameObject.SetActive (true);
			if (Count_IShoe == 1) {
				Btn_ShoeBuy.gameObject.SetActive (false);
			}
			Btn_ShoeVideo.gameObject.SetActive (true);
			Text_PriceShoeM.text = ("" + Price_ShoesM [(Count_IShoe - 1)]);
			Text_ShoeVideo.text = ("Watch " + VideoTemp [(Count_IShoe - 1)] + " Video(s) \n To Unlock");
			Btn_EquipShoe.gameObject.SetActive (false);
			Btn_EquipedShoe.gameObject.SetActive (false);
		} else {
			Btn_ShoeBuy.gameObject.SetActive (false);
			Btn_ShoeVideo.gameObject.SetActive (false);
			// An owned shoe shows Equiped when it matches the saved selection, otherwise Equip.
			if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeM2_Sel) == Count_IShoe) {
				Btn_EquipShoe.gameObject.SetActive (false);
				Btn_EquipedShoe.gameObject.SetActive (true);
				Set_SelectedShoes ();
			} else {
				Btn_EquipShoe.gameObject.SetActive (true);
				Btn_EquipedShoe.gameObject.SetActive (false);
			}
		}
		
		// The Next and Prev buttons fade to half alpha at the ends of the 1..5 range.
		if (Count_IShoe >= 5) {
			AlphaScript.AlphFade (Btn_NextShoe, 0.5f, 0, 0, iTween.EaseType.linear, true);
		} else if (Count_IShoe < 5) {
			AlphaScript.AlphFade (Btn_NextShoe, 1, 0, 0, iTween.EaseType.linear, true);
		}
		
		if (Count_IShoe <= 1) {
			AlphaScript.AlphFade (Btn_PrevShoe, 0.5f, 0, 0, iTween.EaseType.linear, true);
		} else if (Count_IShoe > 1) {
			AlphaScript.AlphFade (Btn_PrevShoe, 1, 0, 0, iTween.EaseType.linear, true);
		}
	}

	public void PurchaseCheck_GloveM ()
	{
		// The price is deducted only when the balance covers it. Otherwise the coin store tween is
		// shown.
		if (MenuManager.myScript.GetCoins () >= Price_ShoesM [(Count_IShoe - 1)]) {
			MenuManager.myScript.SetCoins (-Price_ShoesM [(Count_IShoe - 1)]);
			char[] Temp = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeM2).ToCharArray ();
			Temp [Count_IShoe - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeM2, new string (Temp));
			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
			BtnAct_EquipShoeM ();
		} else {
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In ();
		}
	}

	public void BtnAct_EquipShoeM ()
	{
		Btn_ShoeBuy.gameObject.SetActive (false);
		Btn_ShoeVideo.gameObject.SetActive (false);
		Btn_EquipShoe.gameObject.SetActive (false);
		Btn_EquipedShoe.gameObject.SetActive (true);
		// The selection is stored before Set_SelectedShoes so that method activates the new model.
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_ShoeM2_Sel, Count_IShoe);
		Set_SelectedShoes ();
	}

	
	public void Call_VideoShoeM ()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}

	void VideoCallback (eBUTTON_CALL_STATE _state)
	{
		// Only the CharacterUnlockVideoAds state advances the count, and it credits the shoe shown
		// when the callback runs.
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds) {
			VidoeSucceseCheck_ShoeM ();
		}
	}

	public void VidoeSucceseCheck_ShoeM ()
	{	
		char[] VideoTemp = PlayerPrefs.GetString (VideoCount_ShoeM2Pref).ToCharArray ();
		// Each success lowers this shoe's count by one and saves it. For example, a count that
		// converts to 1 becomes 0, and the check below marks the shoe owned and equips it.
		int CountTemp = TypeCasting.CharToInt (VideoTemp [Count_IShoe - 1]);
		CountTemp--;
		VideoTemp [Count_IShoe - 1] = TypeCasting.IntToChar (CountTemp, 0);
		PlayerPrefs.SetString (VideoCount_ShoeM2Pref, new string (VideoTemp));
		char[] VideoTemp1 = PlayerPrefs.GetString (VideoCount_ShoeM2Pref).ToCharArray ();
		Text_ShoeVideo.text = ("Watch " + VideoTemp1 [(Count_IShoe - 1)] + " Video(s) \n To Unlock");
		if (TypeCasting.CharToInt (VideoTemp1 [Count_IShoe - 1]) <= 0) {
			char[] Temp = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeM2).ToCharArray ();
			Temp [Count_IShoe - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeM2, new string (Temp));
			BtnAct_EquipShoeM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
		} else {
		}	
	}
}
