/*
 * Runs a five-item shop carousel for one set of hair pieces. Ownership and per-item
 * remaining-video counts are stored as character strings in PlayerPrefs. Set_UpgradeHairBand seeds
 * the 1-based cursor Count_IBand from the saved selection, Next/Prev move it within 1..5, and
 * Check_HeadBandM redraws the preview and buttons for the item under the cursor. A coin purchase,
 * or running an item's video counter down to zero, writes '1' at that item's slot in the ownership
 * string and equips it. Equipping saves Count_IBand as the selection and toggles the matching
 * object in Upgrade_BandsMatM.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_HairBandM2 : MonoBehaviour {
	public static Upgrade_HairBandM2 myScript;
	[Header ("Male_Hair : ")]
	public GameObject[] Upgrades_Bands;

	public int[] Price_HairBandM;
	public string[] HairNamesM;

	/// <summary>
	/// Key of the per-item video-count string: the character at index n belongs to item n+1. Start
	/// seeds it through RS_SetPrefsHash with UpgradeManager.UnlockVideoCount_HairM2 when that
	/// helper exists.
	/// </summary>
	public static string VideoCount_HairM2Pref = "VideoCount_HairM2PrefA";

	public Text Text_PriceHairM;
	public Text Text_HairVideo;
	public Text Text_HairNameM;
	public GameObject Btn_HairBuy;
	public GameObject Btn_HairVideo;
	public GameObject Btn_NextHair;
	public GameObject Btn_PrevHair;
	public GameObject Btn_EquipHair;
	public GameObject Btn_EquipedHair;

	public GameObject HairBandObjM;
	public GameObject[] Upgrade_BandsMatM;

	/// <summary>
	/// 1-based index of the previewed item, kept within 1..5 by the Next/Prev handlers; every array
	/// access uses Count_IBand - 1.
	/// </summary>
	public int Count_IBand;

	void Awake () {
		myScript = this;
	}

	void Start () {
		if (RS_SetPrefsHash.myScript != null) {
			RS_SetPrefsHash.myScript.SetHashPrefs_String (VideoCount_HairM2Pref, UpgradeManager.myScript.UnlockVideoCount_HairM2);
		}
		Set_SelectedHairBand();
	}

	public void Set_SelectedHairBand () {
		// Activates only the entry whose array index equals the saved selection and deactivates
		// the rest, skipping null slots. The selection is stored as Count_IBand, so equipping item
		// 2 turns on Upgrade_BandsMatM[2]; an unset selection (GetInt returns 0) turns on element
		// 0.
		for (int i = 0; i < Upgrade_BandsMatM.Length; i++) {
			if (i == PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HairM2_Sel)) {
				if (Upgrade_BandsMatM [i] != null) {
					Upgrade_BandsMatM [i].gameObject.SetActive (true);
				}
			} else {
				if (Upgrade_BandsMatM [i] != null) {
					Upgrade_BandsMatM [i].gameObject.SetActive (false);
				}
			}
		}
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BtnAct_UpgradeNext () {
		// Clamped at 5, so pressing Next on the last item only redraws it.
		if (Count_IBand < 5) {
			Count_IBand++;
		}
		Check_HeadBandM ();
	}

	public void BtnAct_UpgradePrev () {
		if (Count_IBand > 1) {
			Count_IBand--;
		}
		Check_HeadBandM ();
	}
	//STart check Upgrade
	public void Set_UpgradeHairBand () {
		char[] UpgData =  PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairM2).ToCharArray ();
		// A saved selection of 0 means nothing is equipped yet, so the carousel opens on item 1;
		// otherwise it opens on the equipped item.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HairM2_Sel) != 0) {
			Count_IBand = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HairM2_Sel);
		} else {
			Count_IBand = 1;
		}
		UpgradeManager.myScript.Check_UpgradeTypeM2 (0);
		Check_HeadBandM ();
	}
	//END Check Upgrade

	//START Upgarde Buy and video and nextprev
	public void Check_HeadBandM () {
		// Both strings are re-read on every redraw and indexed by Count_IBand - 1, so each must
		// hold at least five characters, and Upgrades_Bands needs at least five entries.
		string s =  PlayerPrefs.GetString (VideoCount_HairM2Pref);
		char[] tempVideoData = s.ToCharArray ();
		string s2 =  PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairM2);
		char[] UpgData = s2.ToCharArray ();
		// Scales the previewed item to 1 and the other four to 0 over 0.25 s; with Count_IBand 3,
		// only Upgrades_Bands[2] grows.
		for (int i = 0; i < 5; i++) {
			if ((Count_IBand - 1) == i) {
				iTween.ScaleTo (Upgrades_Bands [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
			} else {
				iTween.ScaleTo (Upgrades_Bands [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
			}


		}
		Text_HairNameM.text = "" + HairNamesM [Count_IBand - 1];
		// Any character other than '1' means not owned: show the price and remaining videos and
		// hide both equip buttons. Item 1 never gets a buy button, so it can only be unlocked
		// through its video counter.
		if (UpgData [(Count_IBand - 1)] != '1') {
			Btn_HairBuy.SetActive (true);
			if (Count_IBand == 1) {
				Btn_HairBuy.SetActive (false);
			}
			Btn_HairVideo.SetActive (true);
			Text_PriceHairM.text = "" + Price_HairBandM [Count_IBand - 1];
			Text_HairVideo.text = "Watch " + tempVideoData [Count_IBand - 1] + " Video(s) \n To Unlock";
			Btn_EquipHair.SetActive (false);
			Btn_EquipedHair.SetActive (false);
		} else {
			Btn_HairBuy.SetActive (false);
			Btn_HairVideo.SetActive (false);
			// Owned: show the equipped state only when the saved selection matches the cursor, and
			// reapply the visible object through Set_SelectedHairBand.
			if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HairM2_Sel) == Count_IBand) {
				Btn_EquipHair.SetActive (false);
				Btn_EquipedHair.SetActive (true);
				Set_SelectedHairBand ();
			} else {
				Btn_EquipHair.SetActive (true);
				Btn_EquipedHair.SetActive (false);
			}
		}
		// Next and Prev drop to half alpha at the ends of the 1..5 range, where pressing them
		// changes nothing.
		if (Count_IBand >= 5) {
			Btn_NextHair.GetComponent<Image> ().color = new Color (1, 1, 1, 0.5f);
		} else if (Count_IBand < 5) {
			Btn_NextHair.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
		if (Count_IBand <= 1) {
			Btn_PrevHair.GetComponent<Image> ().color = new Color (1, 1, 1, 0.5f);
		} else if (Count_IBand > 1) {
			Btn_PrevHair.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		}
	}
	public void PurchaseCheck_HairM () {
		// SetCoins receives the negated price, which deducts it. The ownership flag is written
		// after the deduction, and equipping then saves the selection.
		if (MenuManager.myScript.GetCoins() >= Price_HairBandM [Count_IBand - 1]) {
			MenuManager.myScript.SetCoins(-Price_HairBandM [Count_IBand - 1]);
			char[] UpgData = PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairM2).ToCharArray ();
			UpgData [Count_IBand - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_HairM2, new string (UpgData));
			BtnAct_EquipHairM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {
			// Too few coins: nothing is saved, and the Tween_GotoCoins panel is tweened in.
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In ();
		}
	}
	public void BtnAct_EquipHairM () {
		Btn_HairBuy.SetActive (false);
		Btn_HairVideo.SetActive (false);
		Btn_EquipHair.SetActive (false);
		Btn_EquipedHair.SetActive (true);
		// Stores the 1-based cursor, the value Set_SelectedHairBand compares against array
		// indices.
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HairM2_Sel, (Count_IBand));
		Set_SelectedHairBand ();
	}
	public void Call_VideoHairM () {
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}
	/// <summary>
	/// Callback handed to ExternalInterfaceHandler; any state other than CharacterUnlockVideoAds is
	/// ignored.
	/// </summary>
	void VideoCallback (eBUTTON_CALL_STATE _state) {
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds) {
			VidoeSucceseCheck_HairM ();
		}
	}
	public void VidoeSucceseCheck_HairM () {
		string s = PlayerPrefs.GetString (VideoCount_HairM2Pref);
		char[] VideoData = s.ToCharArray ();
		// Converts this item's counter character to an int via TypeCasting, subtracts one, writes
		// it back and saves it. The label is then rebuilt from the re-read string.
		int tempVal = TypeCasting.CharToInt (VideoData [Count_IBand - 1]);
		tempVal--;
		VideoData [Count_IBand - 1] = TypeCasting.IntToChar (tempVal);
		PlayerPrefs.SetString (VideoCount_HairM2Pref, new string (VideoData));
		char[] UpgData = PlayerPrefs.GetString (VideoCount_HairM2Pref).ToCharArray ();
		Text_HairVideo.text = "Watch " + UpgData [Count_IBand - 1] + " Video(s) \n To Unlock";
		// When the re-read count is zero or below, the item is marked owned and equipped, the same
		// way a coin purchase does; otherwise only the label changes.
		if (TypeCasting.CharToInt (UpgData [Count_IBand - 1]) <= 0) {
			char[] Upgacedata = PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairM2).ToCharArray ();
			Upgacedata [Count_IBand - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_HairM2, new string (Upgacedata));
			BtnAct_EquipHairM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {
		}

	}
	//END Upgarde Buy and video and nextprev
}
