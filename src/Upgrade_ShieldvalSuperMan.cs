/*
 * Offers a single shield value upgrade bought with coins, stored as one PlayerPrefs int that stays
 * 0 until purchase. Check_Text swaps the price label for "Full" once the value is set.
 * Purchase_ShieldVal deducts the price, writes 5 and refreshes both labels. It then reports to
 * UpgradeManager through Check_UpgradeTypeM(4) and its unlock popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_ShieldvalSuperMan : MonoBehaviour
{
	
	
	public static Upgrade_ShieldvalSuperMan myScript;
	// ShieldBooster
	public int CurrentShieldval;
	
	public GameObject CashIcon;
	public int mi_ShieldPrice;
	public Text Text_PriceShield;
	public GameObject  Btn_StaminaBuy;
	public Text Text_ShieldValue;



	// Use this for initialization
	void Awake () 
	{
		myScript=this;
	}
	void Start () 
	{
		// The hash step with the value 3 runs only if an RS_SetPrefsHash instance is present.
		if (RS_SetPrefsHash.myScript != null)
		{
			RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Upgrade_ShieldvalSuperMan,3);
		}
		Check_Text();
	}
	
	void Check_Text()
	{
		// Any stored value other than 0 hides the coin icon and shows "Full".
		if(PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan)!=0)
		{
			Text_PriceShield.text=("Full");
			CashIcon.SetActive(false);
		}
		else 
		{
			CashIcon.SetActive(true);
			Text_PriceShield.text=(""+mi_ShieldPrice);
		}
	}
	public void Set_CurrentShieldval()
	{	
		CurrentShieldval=(PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan));
		Text_ShieldValue.text=(""+CurrentShieldval);
		UpgradeManager.myScript.Check_UpgradeTypeM(4);
	}
	public void Purchase_ShieldVal()
	{
		// A value already above 0 makes the purchase a no-op, so no coins are spent twice.
		if(PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan)==0)
		{
			if(MenuManager.myScript.GetCoins()>=mi_ShieldPrice)
			{
				MenuManager.myScript.SetCoins(-mi_ShieldPrice);
				CurrentShieldval=5;
				PlayerPrefs.SetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan,(CurrentShieldval));
				Text_ShieldValue.text=(""+PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan));
				Check_Text();
				Set_CurrentShieldval();
				UpgradeManager.myScript.PopUp_UnlockedUpgrade();
			}
			else
			{
				print ("Not Enough Coins Need to Go Store");
				Tween_GotoCoins.myScript.Tween_In();
			}
		}
	}

	void Set_ShieldPrice()
	{
	}
}
