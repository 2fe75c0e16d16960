/*
 * Greys out store buttons when saved PlayerPrefs progress already covers a purchase. It also sends
 * store button clicks to ExternalInterfaceHandler, whose callback grants the matching unlock or
 * coin amount. Check_AllInApps runs on Start and again from LevelSelManager.UnlckAllLevels, and
 * each per-character check also reruns the combined upgrades check. Buttons are turned off by
 * setting Button.interactable to false, and nothing in this class sets it back to true. The static
 * myScript, set in Awake, lets other scripts reach this instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class InAppChecker : MonoBehaviour
{

	/// <summary>
	/// Set in Awake, so with several instances this points to the last one to wake.
	/// </summary>
	public static InAppChecker myScript;
	/// <summary>
	/// Any entry in these arrays may be left null, because every loop below skips null entries.
	/// </summary>
	public GameObject[] Btn_UnlockAllLevels;
	public GameObject[] Btn_UnlockAllRandysUpgrade,Btn_UnlockAllJackssUpgrade,Btn_UnlockAllUpgrades;
	/// <summary>
	/// Must be assigned, because Check_UnlockAllUpgrades uses it without a null check once both
	/// characters are maxed.
	/// </summary>
	public GameObject Btn_UnlockAllLevelsUpgrades;
	public GameObject [] Btn_Bundle1;
	public GameObject [] Btn_Bundle2;
	public GameObject [] Btn_Bundle3;
	public GameObject [] Btn_Bundle4;
	public GameObject [] Btn_Bundle5;
	public GameObject [] Btn_Bundle6;


		void Awake()
		{
			myScript = this;
		}
		// Use this for initialization
		void Start () 
		{
		Check_AllInApps ();
		}




	
		public void Check_AllInApps()
		{
			Check_UnlockAllLevels ();
			Check_UnlockAllSuperManUpgrades ();
			Check_UnlockAllSpiderUpgrades ();
			Check_UnlockAllUpgrades ();
		}
		public void Check_UnlockAllLevels()
		{
			// Having 30 unlocked levels counts as owning the level unlock, and UnlckAllLevels
			// saves exactly 30.
			if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 30) {
				for (int i = 0; i < Btn_UnlockAllLevels.Length; i++) {
					if (Btn_UnlockAllLevels [i] != null) {
						Btn_UnlockAllLevels [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
			} 
		}
		public void Check_UnlockAllSuperManUpgrades()
		{
			// Maxed means the six-character jacket string is all '1' and stamina, punch and health
			// are each at least 5.
			if ((PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM) == "111111") && (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_PunchvalSuperMan) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSuperMan) >= 5)) {
				for (int i = 0; i < Btn_UnlockAllRandysUpgrade.Length; i++) {
					if (Btn_UnlockAllRandysUpgrade [i] != null) {
						Btn_UnlockAllRandysUpgrade [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
			}
			// Rerun so that the combined buttons also grey out when this character completes the
			// set.
			Check_UnlockAllUpgrades ();
		}
		public void Check_UnlockAllSpiderUpgrades()
		{
			if ((PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM2) == "111111") && (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_PunchvalSpider) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider) >= 5)) {
				for (int i = 0; i < Btn_UnlockAllJackssUpgrade.Length; i++) {
					if (Btn_UnlockAllJackssUpgrade [i] != null) {
						Btn_UnlockAllJackssUpgrade [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
			}
			Check_UnlockAllUpgrades ();
		}
		public void Check_UnlockAllUpgrades()
		{
			// Needs both characters' conditions at once: for example, one character fully upgraded
			// and the other at punch 4 leaves all of these buttons enabled.
			if ((PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM) == "111111") && (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_PunchvalSuperMan) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSuperMan) >= 5) && (PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM2) == "111111") && (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_PunchvalSpider) >= 5) && (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider) >= 5)) {
				for (int i = 0; i < Btn_UnlockAllRandysUpgrade.Length; i++) {
					if (Btn_UnlockAllRandysUpgrade [i] != null) {
						Btn_UnlockAllRandysUpgrade [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
				for (int i = 0; i < Btn_UnlockAllJackssUpgrade.Length; i++) {
					if (Btn_UnlockAllJackssUpgrade [i] != null) {
						Btn_UnlockAllJackssUpgrade [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
				for (int i = 0; i < Btn_UnlockAllUpgrades.Length; i++) {
					if (Btn_UnlockAllUpgrades [i] != null) {
						Btn_UnlockAllUpgrades [i].gameObject.GetComponent<Button> ().interactable = false;
					}
				}
				// This button is turned off on upgrades alone, since the unlocked-level count is
				// not part of this condition.
				Btn_UnlockAllLevelsUpgrades.gameObject.GetComponent<Button> ().interactable = false;
			}


		}
		/// <summary>
		/// _str must match a case label exactly. Each match sends one eBUTTON_CALL_STATE to
		/// ExternalInterfaceHandler along with a callback, and any other string falls to default
		/// and does nothing.
		/// </summary>
		public void OnBtnClick(string _str)
		{
			switch (_str) {
			case "Btn_UnlckLevels":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels, InappCallBack );
				break;
				
			case "Btn_UnlockAllSpiderUpgrades":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllSpiderUpgrades, InappCallBack);
				break;
		
			case "Btn_UnlockAllSuperManUpgrades":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllSupermanUpgrades, InappCallBack);
				break;

			case "Btn_UnlockAllUpgrades":
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllUpgrades, InappCallBack);
				break;

			case "Btn_UnlockAllLevelsUpgrades":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades, InappCallBack);
				break;

			//coin Pack
			case "Btn_Pack1":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack1, InappCallBack);
				break;
			case "Btn_Pack2":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack2, InappCallBack);
				break;
			case "Btn_Pack3":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack3, InappCallBack);
				break;
			case "Btn_Pack4":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack4, InappCallBack);
				break;
			case "Btn_Pack5":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack5, InappCallBack);
				break;
			case "Btn_Pack6":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack6, InappCallBack);
				break;
			// discount
			case "Btn_Discount":
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Discount, InappCallBack);
				break;

			case "Btn_WatchVideo":
				// The video reward goes to FreeCoinsCallBack, which only logs, so this class adds
				// no coins for it.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, FreeCoinsCallBack);
				break;
			default:
				break;
			}
		}

		public void FreeCoinsCallBack(eBUTTON_CALL_STATE _state)
		{
			Debug.Log ("FREE COINS");
		}

		/// <summary>
		/// Receives the state that OnBtnClick passed in and applies the reward for that state.
		/// </summary>
		public void InappCallBack(eBUTTON_CALL_STATE _callBack)
		{
			Debug.Log ("INAPP CHECKING");
			switch (_callBack) {
			case eBUTTON_CALL_STATE.UnlockAllLevels:
				LevelSelManager.myScript.UnlckAllLevels ();
				break;

			case eBUTTON_CALL_STATE.UnlockAllSpiderUpgrades:
				UpgradeManager.myScript.UnlockAllSpiderUpgrades ();
				break;

			case eBUTTON_CALL_STATE.UnlockAllSupermanUpgrades:
				UpgradeManager.myScript.UnlockAllSuperManUpgrades ();
				break;

			case eBUTTON_CALL_STATE.UnlockAllUpgrades:
				UpgradeManager.myScript.UnlockAllUpgrades ();
				break;

			// Upgrades are applied first and levels second. UnlckAllLevels then reruns
			// Check_AllInApps, which by then sees both and greys every purchase button it checks.
			case eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades:
				UpgradeManager.myScript.UnlockAllUpgrades ();
				LevelSelManager.myScript.UnlckAllLevels ();
				break;



			// COINS PACKS
			case eBUTTON_CALL_STATE.CoinPack1:
				// Packs 1 to 6 add 5,000, 25,000, 100,000, 250,000, 500,000 and 1,000,000 coins
				// through MyAdsManager.Add_Coins.
				MyAdsManager.myScript.Add_Coins (5000);
				break;

			case eBUTTON_CALL_STATE.CoinPack2:
				MyAdsManager.myScript.Add_Coins (25000);
				break;

			case eBUTTON_CALL_STATE.CoinPack3:
				MyAdsManager.myScript.Add_Coins (100000);
				break;

			case eBUTTON_CALL_STATE.CoinPack4:
				MyAdsManager.myScript.Add_Coins (250000);
				break;

			case eBUTTON_CALL_STATE.CoinPack5:
				MyAdsManager.myScript.Add_Coins (500000);
				break;

			case eBUTTON_CALL_STATE.CoinPack6:
				MyAdsManager.myScript.Add_Coins (1000000);
				break;

			case eBUTTON_CALL_STATE.Discount:
				break;

			default:
				break;
			}
		}




}
