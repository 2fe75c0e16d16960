/*
 * Offers a one-time health purchase for coins. A stored value of 0 under Upgrade_HealthvalSpider
 * means not bought, and buying stores 5. Start seeds the key through RS_SetPrefsHash when it
 * exists, then Check_Text shows either the price with the cash icon, or "Full" with the icon
 * hidden once the value is nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_HealthvalSpider : MonoBehaviour {
	public static Upgrade_HealthvalSpider myScript;
	public int CurrentHealthval;
	public GameObject CashIcon;
	public int mi_HealthPrice;
	public Text Text_PriceHealth;
	public GameObject Btn_StaminaBuy;
	public Text Text_HealthValue;

	void Awake () {
		myScript = this;
	}

	void Start () {
		if (RS_SetPrefsHash.myScript != null) {
			RS_SetPrefsHash.myScript.SetHashPrefs_Int (MyGamePrefs.Upgrade_HealthvalSpider, 3);
		}
		Check_Text ();
	}

	void Check_Text () {
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider) != 0) {
			Text_PriceHealth.text = "Full";
			CashIcon.SetActive (false);
		} else {
			CashIcon.SetActive (true);
			Text_PriceHealth.text = "" + mi_HealthPrice;
		}
	}

	public void Set_CurrentHealthval () {
		// Reloads the stored value into the label and reports slot 3 to
		// UpgradeManager.Check_UpgradeTypeM2.
		CurrentHealthval = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider);
		Text_HealthValue.text = "" + CurrentHealthval;
		UpgradeManager.myScript.Check_UpgradeTypeM2 (3);
	}

	public void Purchase_HealthVal () {
		// Any nonzero stored value blocks the purchase, so a second press after buying does
		// nothing. The negated price passed to SetCoins deducts the coins.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider) == 0) {
			if (MenuManager.myScript.GetCoins() >= mi_HealthPrice) {
				MenuManager.myScript.SetCoins(-mi_HealthPrice);
				CurrentHealthval = 5;
				PlayerPrefs.SetInt (MyGamePrefs.Upgrade_HealthvalSpider, CurrentHealthval);
				Text_HealthValue.text = "" + PlayerPrefs.GetInt (MyGamePrefs.Upgrade_HealthvalSpider);
				Set_CurrentHealthval ();
				Check_Text ();
				UpgradeManager.myScript.PopUp_UnlockedUpgrade ();
			} else {
				print ("Not Enough Coins Need to Go Store");
				Tween_GotoCoins.myScript.Tween_In ();
			}
		}
	}

	void Set_HealthPrice () {
	}
}
