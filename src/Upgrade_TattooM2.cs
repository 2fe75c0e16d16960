/*
 * Drives the page for the second male character's tattoo items, browsed by a 1-based Count_ITatto
 * from 1 to 5. Two PlayerPrefs strings are read per item position: the unlock string under
 * MyGamePrefs.Upgrade_TattooM2, where '1' means owned, and VideoCount_TattooM2Pref, whose digit is
 * the number of videos still needed. Check_TattoM redraws panels and buttons from both. Buying
 * with coins or finishing enough videos sets the owned flag and equips the item, which stores its
 * number as the selection and reapplies the material.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_TattooM2 : MonoBehaviour
{
	public static Upgrade_TattooM2 myScript;
	/// <summary>
	/// Pref key for this page's video counts; Start fills it from UpgradeManager, whose Awake has
	/// already assigned myScript by then.
	/// </summary>
	public static string VideoCount_TattooM2Pref = "VideoCount_TattooM2PrefA";

	[Header ("MALE2 JEANS : ")]
	public GameObject[] Upgrades_Tattos;
	public int[] Price_TattoosM;
	public string[] TattosNamesM;
	public Text Text_PriceTattoM;
	public Text Text_TattoVideo;
	public Text Text_TattoNameM;
	public GameObject Btn_TattoBuy;
	public GameObject Btn_TattoVideo;
	public GameObject Btn_NextTatto;
	public GameObject Btn_PrevTatto;
	public GameObject Btn_EquipTatto;
	public GameObject Btn_EquipedTatto;
	public GameObject TattoBaseObjM;
	public Material[] Upgrade_TattoObjM;

	/// <summary>
	/// 1-based number of the item on screen; item n sits at index n-1 in every array and string
	/// used here.
	/// </summary>
	public int Count_ITatto = 0;
	void Awake ()
	{
		myScript = this;
	}

	void Start ()
	{	
		if (RS_SetPrefsHash.myScript != null) {
			RS_SetPrefsHash.myScript.SetHashPrefs_String (VideoCount_TattooM2Pref, UpgradeManager.myScript.UnlockVideoCount_TattooM2);
		}
		Set_SelectedTattoos ();
	}
	public void Set_SelectedTattoos ()
	{
		// Indexes Upgrade_TattoObjM by the raw stored selection, so 0 (none chosen) picks element
		// 0 and choice n picks element n; the array needs six entries to cover choice 5.
		// Properties are copied into the renderer's first material rather than replacing that
		// material.
		TattoBaseObjM.GetComponent<SkinnedMeshRenderer> ().materials [0].CopyPropertiesFromMaterial (Upgrade_TattoObjM [PlayerPrefs.GetInt (MyGamePrefs.Upgrade_TattooM2_Sel)]);
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BtnAct_UpgradeNext ()
	{

		// Stops at 5, the last item; BtnAct_UpgradePrev stops at 1.
		if (Count_ITatto < 5) {
			Count_ITatto += 1;
		} 
		Check_TattoM ();
	}
	public void BtnAct_UpgradePrev ()
	{
		if (Count_ITatto > 1) {
			Count_ITatto -= 1;
		} 
		Check_TattoM ();
	}

	public void Set_UpgradeTatto ()
	{
		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooM2)).ToCharArray ();

		// Opens on the equipped item, or on item 1 when nothing is equipped yet.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_TattooM2_Sel) != 0) {
			Count_ITatto = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_TattooM2_Sel);
		} else {
			Count_ITatto = 1;
		}
		UpgradeManager.myScript.Check_UpgradeTypeM2 (2);
		Check_TattoM ();
	}
	public void Check_TattoM ()
	{
		char[] _Arr = PlayerPrefs.GetString (VideoCount_TattooM2Pref).ToCharArray ();
		char[] Arr = PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooM2).ToCharArray ();
		for (int i = 0; i < 5; i++) {
			if ((Count_ITatto - 1) == i) {
				iTween.ScaleTo (Upgrades_Tattos [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
			} else {
				iTween.ScaleTo (Upgrades_Tattos [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
			}
		}

		Text_TattoNameM.text = "" + TattosNamesM [Count_ITatto - 1];

		// Locked item: the buy and video buttons show with its price and remaining video count,
		// except that item 1 never shows a buy button.
		if (Arr [Count_ITatto - 1] != '1') {
		
			Btn_TattoBuy.gameObject.SetActive (true);

			if (Count_ITatto == 1) {
				Btn_TattoBuy.gameObject.SetActive (false);
			}
				
			Btn_TattoVideo.gameObject.SetActive (true);
			Text_PriceTattoM.text = "" + Price_TattoosM [Count_ITatto - 1];
			Text_TattoVideo.text = "Watch " + _Arr [Count_ITatto - 1] + " Video(s) \n To Unlock";
			Btn_EquipTatto.gameObject.SetActive (false);
			Btn_EquipedTatto.gameObject.SetActive (false);

		} else {
			Btn_TattoBuy.gameObject.SetActive (false);
			Btn_TattoVideo.gameObject.SetActive (false);

			// Owned and equipped: shows the equipped state and reapplies its material.
			if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_TattooM2_Sel) == Count_ITatto) {
				Btn_EquipTatto.gameObject.SetActive (false);
				Btn_EquipedTatto.gameObject.SetActive (true);
				Set_SelectedTattoos ();
			} else {
				Btn_EquipTatto.gameObject.SetActive (true);
				Btn_EquipedTatto.gameObject.SetActive (false);
			}
		}
		// Fades a nav button to half alpha at each end of the range 1 to 5 and restores full alpha
		// elsewhere.
		if (Count_ITatto >= 5) {
			AlphaScript.AlphFade (Btn_NextTatto, 0.5f, 0, 0, iTween.EaseType.linear, true);
		} else if (Count_ITatto < 5) {
			AlphaScript.AlphFade (Btn_NextTatto, 1, 0, 0, iTween.EaseType.linear, true);
		}
		if (Count_ITatto <= 1) {
			AlphaScript.AlphFade (Btn_PrevTatto, 0.5f, 0, 0, iTween.EaseType.linear, true);
		} else if (Count_ITatto > 1) {
			AlphaScript.AlphFade (Btn_PrevTatto, 1, 0, 0, iTween.EaseType.linear, true);
		}
	}
	public void PurchaseCheck_GloveM ()
	{
		// When coins fall short, the coin store panel opens instead and nothing is deducted.
		if (MenuManager.myScript.GetCoins () >= Price_TattoosM [Count_ITatto - 1]) {
			MenuManager.myScript.SetCoins (-Price_TattoosM [Count_ITatto - 1]);
			char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooM2)).ToCharArray ();
			Arr [Count_ITatto - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_TattooM2, new string (Arr));
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
			BtnAct_EquipTattoM ();
		} else {
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In ();
		}
	}
	public void BtnAct_EquipTattoM ()
	{
		Btn_TattoBuy.gameObject.SetActive (false);
		Btn_TattoVideo.gameObject.SetActive (false);
		Btn_EquipTatto.gameObject.SetActive (false);
		Btn_EquipedTatto.gameObject.SetActive (true);
		// Stores the 1-based item number, matching what Set_UpgradeTatto and Check_TattoM read
		// back.
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_TattooM2_Sel, Count_ITatto);
		Set_SelectedTattoos ();
	}
	public void Call_VideoTattoM ()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}

	void VideoCallback (eBUTTON_CALL_STATE _state)
	{
		// Only a completed CharacterUnlockVideoAds callback counts as a watched video.
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds) {
			VidoeSucceseCheck_TattoM ();
		}
	}
	public void VidoeSucceseCheck_TattoM ()
	{
		char[] _Arr = PlayerPrefs.GetString (VideoCount_TattooM2Pref).ToCharArray ();
		// Decrements this item's digit, stores it back, and rereads the string to update the
		// label. Example: '2' becomes 1 and the item stays locked, while '1' becomes 0, so the
		// item is marked owned, equipped and the popup shown.
		int val = TypeCasting.CharToInt (_Arr [Count_ITatto - 1]);
		val -= 1;
		_Arr [Count_ITatto - 1] = TypeCasting.IntToChar (val, 0);
		PlayerPrefs.SetString (VideoCount_TattooM2Pref, new string (_Arr));
		char[] __Arr = PlayerPrefs.GetString (VideoCount_TattooM2Pref).ToCharArray ();
		Text_TattoVideo.text = "Watch " + __Arr [Count_ITatto - 1] + " Video(s) \n To Unlock";
		if (TypeCasting.CharToInt (__Arr [Count_ITatto - 1]) <= 0) {
			char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooM2)).ToCharArray ();
			Arr [Count_ITatto - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_TattooM2, new string (Arr));
			BtnAct_EquipTattoM ();
			UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
		} else {

		}

	}
}
