/*
 * Runs a five-item carousel of jackets for the female character. Ownership and per-item video
 * counts are saved as character strings in PlayerPrefs. Set_UpgradeJacket places the 1-based
 * cursor Count_IJacket on the saved selection, Next/Prev move it within 1..5, and Check_JacketM
 * redraws the preview, name, price and buttons. A coin purchase, or VidoeSucceseCheck_JacketM
 * counting an item's videos down to zero, writes '1' into the ownership string and equips the
 * item, which saves the cursor as the selection and shows the matching object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_JacketF : MonoBehaviour {
	public static Upgrade_JacketF myScript;
	/// <summary>
	/// Key of the per-item video-count string, where the character at index n belongs to item n+1.
	/// Start seeds it from UpgradeManager.UnlockVideoCount_JacketF when RS_SetPrefsHash exists.
	/// </summary>
	public static string VideoCount_JacketMPrefF = "VideoCount_JacketMPrefFA";
	[Header ("FEMALE JACKET : ")]

	public GameObject[] Upgrades_Jackets;

	public int[] Price_JacketsM;
	public string[] JacketsNamesM;

	public Text Text_PriceJacketM;
	public Text Text_JacketVideo;
	public Text Text_JacketNameM;
	public GameObject Btn_JacketBuy;
	public GameObject Btn_JacketVideo;
	public GameObject Btn_NextJacket;
	public GameObject Btn_PrevJacket;
	public GameObject Btn_EquipJacket;
	public GameObject Btn_EquipedJacket;

	public GameObject JacketBaseObjM;
	public GameObject[] Upgrade_JacketObjM;

	/// <summary>
	/// 1-based index of the previewed jacket, kept within 1..5; array accesses use Count_IJacket -
	/// 1.
	/// </summary>
	public int Count_IJacket;

	void Awake () {
		myScript = this;
	}

	void Start () {
		if (RS_SetPrefsHash.myScript != null) {
			RS_SetPrefsHash.myScript.SetHashPrefs_String (VideoCount_JacketMPrefF, UpgradeManager.myScript.UnlockVideoCount_JacketF);
		}
		Set_SelectedJackets();
	}

	/// <summary>
	/// Shows only the entry whose index equals the saved selection, so storing 4 activates
	/// Upgrade_JacketObjM[4]. There is no null check here, so every entry must be assigned.
	/// </summary>
	public void Set_SelectedJackets () {
		for (int i = 0; i < Upgrade_JacketObjM.Length; i++) {
			if (i == PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsF_Sel)) {
				Upgrade_JacketObjM [i].gameObject.SetActive (true);
			} else {
				Upgrade_JacketObjM [i].gameObject.SetActive (false);
			}
		}
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BtnAct_UpgradeNext () {
		// Clamped at 5, so pressing Next on the last jacket just redraws it.
		if (Count_IJacket < 5) {
			Count_IJacket++;
		}
		Check_JacketM ();
	}

	public void BtnAct_UpgradePrev () {
		if (Count_IJacket > 1) {
			Count_IJacket--;
		}
		Check_JacketM ();
	}
	//STart check Upgrade
	public void Set_UpgradeJacket () {
		char[] UpgData =  PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsF).ToCharArray ();
		// A selection of 0 means nothing is equipped, so the carousel starts on item 1.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsF_Sel) != 0) {
			Count_IJacket = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsF_Sel);
		} else {
			Count_IJacket = 1;
		}
		// Reports slot 1 to UpgradeManager.Check_UpgradeTypeF before the redraw.
		UpgradeManager.myScript.Check_UpgradeTypeF (1);
		Check_JacketM ();
	}
	//END Check Upgrade

	//START Upgarde Buy and video and nextprev
	public void Check_JacketM () {
		// Both strings are re-read each redraw and indexed by Count_IJacket - 1, so each needs at
		// least five characters and Upgrades_Jackets at least five entries.
		string s =  PlayerPrefs.GetString (VideoCount_JacketMPrefF);
		char[] tempVideoData = s.ToCharArray ();
		string s2 =  PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsF);
		char[] UpgData = s2.ToCharArray ();
		// Scales the previewed jacket up to 1 and the other four down to 0 over 0.25 s; with
		// Count_IJacket 2, only Upgrades_Jackets[1] is shown.
		for (int i = 0; i < 5; i++) {
			if ((Count_IJacket - 1) == i) {
				iTween.ScaleTo (Upgrades_Jackets [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
			} else {
				iTween.ScaleTo (Upgrades_Jackets [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
			}


		}
		Text_JacketNameM.text = "" + JacketsNamesM [Count_IJacket - 1];
		// Anything but '1' means not owned: the price and remaining videos are shown and both
		// equip buttons are hidden. Jacket 1 never gets a buy button, so it unlocks only through
		// videos.
		if (UpgData [(Count_IJacket - 1)] != '1') {
			Btn_JacketBuy.SetActive (true);
			if (Count_IJacket == 1) {
				Btn_JacketBuy.SetActive (false);
			}
			Btn_JacketVideo.SetActive (true);
			Text_PriceJacketM.text = "" + Price_JacketsM [Count_IJacket - 1];
			Text_JacketVideo.text = "Watch " + tempVideoData [Count_IJacket - 1] + " Video(s) \n To Unlock";
			Btn_EquipJacket.SetActive (false);
			Btn_EquipedJacket.SetActive (false);
		} else {
			Btn_JacketBuy.SetActive (false);
			Btn_JacketVideo.SetActive (false);
			// Owned: if this jacket is the saved selection, show the equipped state and reapply
			// the visible object; otherwise offer Equip.
			if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsF_Sel) == Count_IJacket) {
				Btn_EquipJacket.SetActive (false);
				Btn_EquipedJacket.SetActive (true);
				Set_SelectedJackets ();
			} else {
				Btn_EquipJacket.SetActive (true);
				Btn_EquipedJacket.SetActive (false);
			}
		}
		// Next and Prev fade through AlphaScript to 0.5 at the ends of the 1..5 range and back to
		// 1 elsewhere.
		if (Count_IJacket >= 5) {
			AlphaScript.AlphFade (Btn_NextJacket, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} else if (Count_IJacket < 5) {
			AlphaScript.AlphFade (Btn_NextJacket, 1f, 0f, 0, iTween.EaseType.linear, true);
		}
		if (Count_IJacket <= 1) {
			AlphaScript.AlphFade (Btn_PrevJacket, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} else if (Count_IJacket > 1) {
			AlphaScript.AlphFade (Btn_PrevJacket, 1f, 0f, 0, iTween.EaseType.linear, true);
		}
	}
	public void PurchaseCheck_GloveM () {
		// Deducts by passing the negated price to SetCoins, flags slot Count_IJacket - 1 as owned,
		// then equips the jacket and shows the unlock popup.
		if (MenuManager.myScript.GetCoins() >= Price_JacketsM [Count_IJacket - 1]) {
			MenuManager.myScript.SetCoins(-Price_JacketsM [Count_IJacket - 1]);
			char[] UpgData = PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsF).ToCharArray ();
			UpgData [Count_IJacket - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsF, new string (UpgData));
			BtnAct_EquipJacketM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In ();
		}
	}
	public void BtnAct_EquipJacketM () {
		Btn_JacketBuy.SetActive (false);
		Btn_JacketVideo.SetActive (false);
		Btn_EquipJacket.SetActive (false);
		Btn_EquipedJacket.SetActive (true);
		// Stores the 1-based cursor, which Set_SelectedJackets compares against array indices.
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_JacketsF_Sel, (Count_IJacket));
		Set_SelectedJackets ();
	}
	public void Call_VideoJacketM () {
	}
	public void VidoeSucceseCheck_JacketM () {
		string s = PlayerPrefs.GetString (VideoCount_JacketMPrefF);
		char[] VideoData = s.ToCharArray ();
		// Decrements this jacket's counter via TypeCasting, saves it and rebuilds the label from
		// the re-read string.
		int tempVal = TypeCasting.CharToInt (VideoData [Count_IJacket - 1]);
		tempVal--;
		VideoData [Count_IJacket - 1] = TypeCasting.IntToChar (tempVal);
		PlayerPrefs.SetString (VideoCount_JacketMPrefF, new string (VideoData));
		char[] UpgData = PlayerPrefs.GetString (VideoCount_JacketMPrefF).ToCharArray ();
		Text_JacketVideo.text = "Watch " + UpgData [Count_IJacket - 1] + " Video(s) \n To Unlock";
		// At zero or below, the jacket is marked owned and equipped the same way as a coin
		// purchase; otherwise only the label changes.
		if (TypeCasting.CharToInt (UpgData [Count_IJacket - 1]) <= 0) {
			char[] Upgacedata = PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsF).ToCharArray ();
			Upgacedata [Count_IJacket - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsF, new string (Upgacedata));
			BtnAct_EquipJacketM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		}

	}
	//END Upgarde Buy and video and nextprev
}
