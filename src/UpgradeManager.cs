/*
 * Menu controller for character upgrades. Awake publishes itself as the shared myScript and hands
 * starting values to RS_SetPrefsHash. These include unlock strings such as "100000", where
 * position i is '1' once item i+1 is owned. UI buttons call BtnAct_Upgrades, which forwards to
 * each upgrade script's own myScript and records which page is open, while the SpiderMan/SuperMan
 * selectors store the chosen player and swap tween panels. Bundle and unlock-all handlers edit the
 * stored strings and levels directly, refresh the affected scripts, and finish with
 * InAppChecker.myScript.Check_AllInApps.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {
	public static UpgradeManager myScript;

	public GameObject[] Players;


	public GameObject[] Panel_UpgradesM;
	public GameObject[] Panel_UpgradesM2;
	public GameObject[] Panel_UpgradesF;
	public GameObject[] Btn_UpgradeTypesM;
	public GameObject[] Btn_UpgradeTypesM2;
	public GameObject[] Btn_UpgradeTypesF;
	public Sprite[] BtnSprites;

	/// <summary>
	/// Upgrade_TattooM2.Start passes UnlockVideoCount_TattooM2 on as its video-count pref, where
	/// each character is the number of videos still needed for one item. The other fields follow
	/// the same naming per character and upgrade type.
	/// </summary>
	public string UnlockVideoCount_HairM;
	public string UnlockVideoCount_GloveM;
	public string UnlockVideoCount_JacketM;
	public string UnlockVideoCount_TattooM;
	public string UnlockVideoCount_ShoeM;
	public string UnlockVideoCount_StaminaM;

	public string UnlockVideoCount_HairM2;
	public string UnlockVideoCount_GloveM2;
	public string UnlockVideoCount_JacketM2;
	public string UnlockVideoCount_TattooM2;
	public string UnlockVideoCount_ShoeM2;
	public string UnlockVideoCount_StaminaM2;
	public string UnlockVideoCount_PunchvalSpider;
	public string UnlockVideoCount_HealthUpSpider;
	public string UnlockVideoCount_PunchvalSuperMan;
	public string UnlockVideoCount_HealthUpSuperMan;

	public string UnlockVideoCount_HairF;
	public string UnlockVideoCount_GloveF;
	public string UnlockVideoCount_JacketF;
	public string UnlockVideoCount_TattooF;
	public string UnlockVideoCount_ShoeF;
	public string UnlockVideoCount_StaminaF;
	/// <summary>
	/// Code of the upgrade page last opened through BtnAct_Upgrades: 1–6 for the male set, 10–15
	/// female, 20 and 22–26 for the second male set, 31–34 Spider and 41–44 SuperMan.
	/// </summary>
	public int AtCurrentUpgrade;



	[Header("New Upgrades:")]
	public int mi_Healthval;
	public int mi_Shieldval;

	public GameObject Btn_SelectSpiderMan;
	public GameObject Btn_SelectSuperMan;

	public GameObject Btn_Selector;


	void Awake ()
	{
		myScript = this;
		// Defaults are handed over only when an RS_SetPrefsHash instance already exists; otherwise
		// none of these values is passed on from here.
		if (RS_SetPrefsHash.myScript != null) {
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.UnlockSpecialPowerAt [0], 5);
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.UnlockSpecialPowerAt [1], 10);
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.UnlockSpecialPowerAt [2], 15);
			// The default "100000" has one character per item, six in all, and only the first is
			// '1', so item 1 starts as owned. Bundle handlers below flip single characters of
			// these strings.
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_JacketsM, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_JacketsM2, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_HairM, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_TattooM, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_GloveM, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_ShoeM, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_HairM2, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_TattooM2, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_GloveM2, "100000");
			RS_SetPrefsHash.myScript.SetHashPrefs_String (MyGamePrefs.Upgrade_ShoeM2, "100000");
			// Selection prefs hold a 1-based item number, and 0 means nothing is equipped, which
			// is why UpgradeInGame.Start skips a 0.
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.Upgrade_JacketsM_Sel, 0);
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.Upgrade_JacketsM2_Sel, 0);

			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.Upgrade_StaminaM, 0);
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.Upgrade_StaminaM2, 0);
			// Player 2 is the value SelectSuperMan stores; SelectSpiderMan stores 1.
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.SelectedPlayer, 2);

		}
	}


	/// <summary>
	/// Dispatches a button's upgrade key to that upgrade script's shared instance, which sets up
	/// its page, then records the page code in AtCurrentUpgrade. An unmatched key falls through
	/// every case, so nothing is called and AtCurrentUpgrade keeps its previous value. Each
	/// target's myScript must already be assigned by that script's Awake, or the call fails on
	/// null.
	/// </summary>
	public void BtnAct_Upgrades (string _upgradetype)
	{
		switch (_upgradetype) {
		case "HairBand_M":
			{
				Upgrade_HairBandM.myScript.Set_UpgradeHairBand ();
				AtCurrentUpgrade = 1;
				break;
			}
		case "Jackets_M":
			{
				Upgrade_JacketM.myScript.Set_UpgradeJacket ();
				AtCurrentUpgrade = 2;
				break;
			}
		case "Tattoo_M":
			{
				Upgrade_TattooM.myScript.Set_UpgradeTatto ();
				AtCurrentUpgrade = 3;
				break;
			}
		case "Gloves_M":
			{
				Upgrade_GlovesM.myScript.Set_UpgradeGloveBand ();
				AtCurrentUpgrade = 4;
				break;
			}
		case "Shoe_M":
			{
				Upgrade_ShoeM.myScript.Set_UpgradeShoe ();
				AtCurrentUpgrade = 5;
				break;
			}
		case "Stamina_M":
			{
				Upgrade_StaminaM.myScript.Set_CurrentStamina ();
				AtCurrentUpgrade = 6;
				break;
			}

		//  Female 

		case "HairBand_F":
			{
				Upgrade_HairBandF.myScript.Set_UpgradeHairBand ();
				AtCurrentUpgrade = 10;
				break;
			}
		case "Jackets_F":
			{
				Upgrade_JacketF.myScript.Set_UpgradeJacket ();
				AtCurrentUpgrade = 11;
				break;
			}
		case "Tattoo_F":
			{
				Upgrade_TattooF.myScript.Set_UpgradeTatto ();
				AtCurrentUpgrade = 12;
				break;
			}
		case "Gloves_F":
			{
				Upgrade_GlovesF.myScript.Set_UpgradeGloveBand ();
				AtCurrentUpgrade = 13;
				break;
			}
		case "Shoe_F":
			{
				Upgrade_ShoeF.myScript.Set_UpgradeShoe ();
				AtCurrentUpgrade = 14;
				break;
			}
		case "Stamina_F":
			{
				Upgrade_StaminaF.myScript.Set_CurrentStamina ();
				AtCurrentUpgrade = 15;
				break;
			}

		//  Male 2 

		case "HairBand_M2":
			{
				Upgrade_HairBandM2.myScript.Set_UpgradeHairBand ();
				AtCurrentUpgrade = 20;
				break;
			}
		case "Jackets_M2":
			{
				Upgrade_JacketM2.myScript.Set_UpgradeJacket ();
				AtCurrentUpgrade = 22;
				break;
			}
		case "Tattoo_M2":
			{
				Upgrade_TattooM2.myScript.Set_UpgradeTatto ();
				AtCurrentUpgrade = 23;
				break;
			}
		case "Gloves_M2":
			{
				Upgrade_GlovesM2.myScript.Set_UpgradeGloveBand ();
				AtCurrentUpgrade = 24;
				break;
			}
		case "Shoe_M2":
			{
				Upgrade_ShoeM2.myScript.Set_UpgradeShoe ();
				AtCurrentUpgrade = 25;
				break;
			}
		case "Stamina_M2":
			{
				Upgrade_StaminaM2.myScript.Set_CurrentStamina ();
				AtCurrentUpgrade = 26;
				break;
			}
		case "Punchval_Spider":
			{
				Upgrade_PunchvalSpider.myScript.Set_CurrentPunchval ();
				AtCurrentUpgrade = 31;
				break;
			}
		case "Health_Spider":
			{
				Upgrade_HealthvalSpider.myScript.Set_CurrentHealthval ();
				AtCurrentUpgrade = 32;
				break;
			}
		case "Shield_Spider":
			{
				Upgrade_ShieldvalSpider.myScript.Set_CurrentShieldval ();
				AtCurrentUpgrade = 33;
				break;
			}
		case "HealthUpgrade_Spider":
			{
				Upgrade_HealthCharSPider.myScript.Set_CurrentHealthUpgrade ();
				AtCurrentUpgrade = 34;
				break;
			}
		case "Punchval_SuperMan":
			{
				Upgrade_PunchvalSuperMan.myScript.Set_CurrentPunchval ();
				AtCurrentUpgrade = 41;
				break;
			}
		case "Health_SuperMan":
			{
				Upgrade_HealthvalSuperMan.myScript.Set_CurrentHealthval ();
				AtCurrentUpgrade = 42;
				break;
			}
		case "Shield_SuperMan":
			{
				Upgrade_ShieldvalSuperMan.myScript.Set_CurrentShieldval ();
				AtCurrentUpgrade = 43;
				break;
			}
		case "HealthUpgrade_SuperMan":
			{
				Upgrade_HealthCharSuperMan.myScript.Set_CurrentHealthUpgrade ();
				AtCurrentUpgrade = 44;
				break;
			}


		}
	}


	/// <summary>
	/// Stores player 1 and moves the shared selector marker under this button at a fixed local
	/// offset. It then clears the SuperMan panel's CameFrom before sliding that panel out, and
	/// slides the Spider panel in with "Other".
	/// </summary>
	public void SelectSpiderMan(){
		PlayerPrefs.SetInt (MyGamePrefs.SelectedPlayer, 1);
		Btn_Selector.transform.SetParent (Btn_SelectSpiderMan.transform);
		Btn_Selector.transform.localPosition = new Vector3 (0, 2.99f, 0);
		Tween_UpgradeM.myScript.CameFrom = "";
		Tween_UpgradeM.myScript.Tween_Out ();
		Tween_UpgradeM2.myScript.Tween_In ("Other");
	}
	/// <summary>
	/// Mirror of SelectSpiderMan: stores player 2 and swaps the same two panels the other way
	/// round.
	/// </summary>
	public void SelectSuperMan(){
		PlayerPrefs.SetInt (MyGamePrefs.SelectedPlayer, 2);
		Btn_Selector.transform.SetParent (Btn_SelectSuperMan.transform);
		Btn_Selector.transform.localPosition = new Vector3 (0, 2.99f, 0);
		Tween_UpgradeM2.myScript.CameFrom = "";
		Tween_UpgradeM2.myScript.Tween_Out ();
		Tween_UpgradeM.myScript.Tween_In ("Other");
	}
	public void Check_SelectionBtns(bool _status){
		// When showing, the buttons are shrunk to zero first so ScaleTo can grow them back to full
		// size over 0.25 s after a 0.25 s delay. Hiding just deactivates them without animation.
		if (_status) {
			Btn_SelectSpiderMan.transform.localScale = Vector3.zero;
			Btn_SelectSuperMan.transform.localScale = Vector3.zero;
			iTween.ScaleTo (Btn_SelectSpiderMan.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0.25, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (Btn_SelectSuperMan.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0.25, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		 
		Btn_SelectSpiderMan.SetActive (_status);
		Btn_SelectSuperMan.SetActive (_status);
	}

	/// <summary>
	/// Puts the selector marker on the button matching a stored player number (1 Spider, 2
	/// SuperMan) and resets its scale. Any other value leaves the marker where it is.
	/// </summary>
	public void Set_DefaultSel(int _val){
		if (_val == 1) {			
			Btn_Selector.transform.SetParent (Btn_SelectSpiderMan.transform);
			Btn_Selector.transform.localPosition = new Vector3 (0, 2.99f, 0);
			Btn_Selector.transform.localScale = Vector3.one;
		} else if (_val == 2) {
			Btn_Selector.transform.SetParent (Btn_SelectSuperMan.transform);
			Btn_Selector.transform.localPosition = new Vector3 (0, 2.99f, 0);
			Btn_Selector.transform.localScale = Vector3.one;
		}
	
	}
	public void Check_UpgradeTypeM(int _Utype){
		
	}
	public void Check_UpgradeTypeM2 (int _Utype){
		
	}


	/// <summary>
	/// Shows one female upgrade panel by index and hides the rest, giving the chosen tab
	/// BtnSprites[0] and every other tab BtnSprites[1]. Btn_UpgradeTypesF needs at least as many
	/// entries as Panel_UpgradesF, and an index outside the range hides every panel. Example:
	/// _Utype 2 with four panels grows panel 2 and shrinks panels 0, 1 and 3.
	/// </summary>
	public void Check_UpgradeTypeF(int _Utype){
		for (int i = 0; i < Panel_UpgradesF.Length; i++) {
			if (_Utype == i) {
				iTween.ScaleTo (Panel_UpgradesF [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				Btn_UpgradeTypesF [i].GetComponent<Image> ().sprite = BtnSprites [0];
			} else {
				iTween.ScaleTo (Panel_UpgradesF [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
				Btn_UpgradeTypesF [i].GetComponent<Image> ().sprite = BtnSprites [1];
			}
		}
	}

	/// <summary>
	/// Opens the shared unlocked-upgrade popup; Upgrade_TattooM2 calls it after both coin and video
	/// unlocks.
	/// </summary>
	public void PopUp_UnlockedUpgrade (){
		Tween_UnlckUpgrade.myScript.Tween_In ();
	}

	/// <summary>
	/// Marks all six SuperMan jackets as owned and sets stamina, punch and health levels to 5, the
	/// same cap the bundles respect. It then has each script redraw from the new values.
	/// </summary>
	public void UnlockAllSuperManUpgrades ()
	{
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, "111111");
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_StaminaM, 5);
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HealthvalSuperMan, 5);
		Upgrade_JacketM.myScript.Set_SelectedJackets ();
		Upgrade_HealthvalSuperMan.myScript.Set_CurrentHealthval ();
		Upgrade_StaminaM.myScript.Set_CurrentStamina ();
		Upgrade_PunchvalSuperMan.myScript.Set_CurrentPunchval ();
		InAppChecker.myScript.Check_AllInApps ();
	}
	/// <summary>
	/// Same as UnlockAllSuperManUpgrades, using the Spider keys and scripts.
	/// </summary>
	public void UnlockAllSpiderUpgrades ()
	{
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM2, "111111");
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_StaminaM2, 5);
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_PunchvalSpider, 5);
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HealthvalSpider, 5);
		Upgrade_JacketM2.myScript.Set_SelectedJackets ();
		Upgrade_HealthvalSpider.myScript.Set_CurrentHealthval ();
		Upgrade_StaminaM2.myScript.Set_CurrentStamina ();
		Upgrade_PunchvalSpider.myScript.Set_CurrentPunchval ();
		InAppChecker.myScript.Check_AllInApps ();
	}
	/// <summary>
	/// Each of the two calls already ends with Check_AllInApps, so it runs three times in total
	/// here.
	/// </summary>
	public void UnlockAllUpgrades(){
		Debug.Log ("Callng");
		UnlockAllSuperManUpgrades ();
		UnlockAllSpiderUpgrades ();
		InAppChecker.myScript.Check_AllInApps ();
	}
	////---------  Bundles ----------

	public void BundleSucces_Starter(){

		// SetCoins takes a signed amount: bundles pass a positive grant here, while
		// Upgrade_TattooM2 passes minus the price when buying.
		MenuManager.myScript.SetCoins (500);

		// Bundles grant an item by reading its unlock string, setting one character to '1' and
		// writing the string back; index 1 is item 2. The stored string must be longer than the
		// index or the assignment throws, and all other characters are kept as they were.
		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM)).ToCharArray ();
		Arr [1] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, new string (Arr));
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BundleSucces_Falcon(){
		// Unlocks item 3 (index 2) of both the female hair and glove strings; this bundle grants
		// no coins.
		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairF)).ToCharArray ();
		Arr [2] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_HairF, new string (Arr));

		char[] _Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_GloveF)).ToCharArray ();
		_Arr [2] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_GloveF, new string (_Arr));
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BundleSucces_Equinox(){

		MenuManager.myScript.SetCoins (500);

		// Item 5 (index 4) of the male shoes and item 4 (index 3) of the male jackets.
		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeM)).ToCharArray ();
		Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeM, new string (Arr));

		char[] _Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM)).ToCharArray ();
		_Arr [3] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, new string (_Arr));
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BundleSucces_Bramble(){
		MenuManager.myScript.SetCoins (1000);

		char[] _Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooF)).ToCharArray ();
		_Arr [2] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_TattooF, new string (_Arr));

		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_GloveF)).ToCharArray ();
		Arr [3] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_GloveF, new string (Arr));

		// Stamina is a level capped at 5: a stored 4 becomes 5 and a stored 5 stays 5.
		// Set_CurrentStamina then redraws it either way.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaF) < 5) {
			PlayerPrefs.SetInt (MyGamePrefs.Upgrade_StaminaF, PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaF) + 1);
		}
		Upgrade_StaminaF.myScript.Set_CurrentStamina ();
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BundleSucces_Cloak(){
		MenuManager.myScript.SetCoins (2000);

		char[] _Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_TattooM)).ToCharArray ();
		_Arr [3] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_TattooM, new string (_Arr));

		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_GloveM)).ToCharArray ();
		Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_GloveM, new string (Arr));

		char[] __Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM)).ToCharArray ();
		__Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, new string (__Arr));

		// Same capped +1 as in Bramble, applied to the male stamina level.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaM) < 5) {
			PlayerPrefs.SetInt (MyGamePrefs.Upgrade_StaminaM, PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaM) + 1);
		}
		Upgrade_StaminaM.myScript.Set_CurrentStamina ();
		InAppChecker.myScript.Check_AllInApps ();
	}
	public void BundleSucces_Grauntlet(){
		// 2500 coins plus item 5 (index 4) of the female jacket, shoe and hair strings and one
		// capped stamina level.
		MenuManager.myScript.SetCoins (2500);

		char[] _Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsF)).ToCharArray ();
		_Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsF, new string (_Arr));

		char[] Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeF)).ToCharArray ();
		Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeF, new string (Arr));

		char[] __Arr = (PlayerPrefs.GetString (MyGamePrefs.Upgrade_HairF)).ToCharArray ();
		__Arr [4] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Upgrade_HairF, new string (__Arr));

		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaF) < 5) {
			PlayerPrefs.SetInt (MyGamePrefs.Upgrade_StaminaF, PlayerPrefs.GetInt (MyGamePrefs.Upgrade_StaminaF) + 1);
		}
		Upgrade_StaminaF.myScript.Set_CurrentStamina ();
		InAppChecker.myScript.Check_AllInApps ();
	}

}
