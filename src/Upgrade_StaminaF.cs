/*
 * Shows and advances one stamina upgrade track. Its level is read from the PlayerPrefs key
 * MyGamePrefs.Upgrade_StaminaF and used as a 0-based index into the bar, price and video-count
 * data. Set_CurrentStamina is the refresh entry point: it redraws the bars and value text, then
 * calls Check_Stamina for the buttons. Purchase_Stamina and VidoeSucceseCheck_StaminaM each raise
 * the level by one, save it and refresh through those same methods. Level 5 is the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_StaminaF : MonoBehaviour {

	public static Upgrade_StaminaF myScript;

	/// <summary>
	/// PlayerPrefs key of a string holding one video-count character per level, read at index
	/// CurrentStamina.
	/// </summary>
	public static string VideoCount_StaminaMPrefF = "VideoCount_StaminaMPrefFA";

	public Image FillBar_Green ;
	public Image FillBar_Red ;

	public int TotalStamina;
	public int CurrentStamina ;
	public int[] Prices_Stamina;

	public Text PriceStamina , VideoCountStamina ;
	public GameObject Btn_StaminaBuy ;
	public GameObject Btn_StaminaVideo ;
	public GameObject Btn_PowerFull ;
	public Text Text_StaminaValue ;
	
	public float[] BarUpgradeValues ;
	void Awake(){myScript = this;}

	void Start () {
		if(RS_SetPrefsHash.myScript != null){
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_StaminaMPrefF  ,UpgradeManager.myScript.UnlockVideoCount_StaminaF);
		}
	}

	public void Set_CurrentStamina()
	{
		CurrentStamina = PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_StaminaF);

		// Green shows the owned level and red previews the next one. Level 4 reads index 5, so
		// BarUpgradeValues needs at least six entries.
		FillBar_Green.fillAmount = BarUpgradeValues [CurrentStamina] ;
		if(CurrentStamina < 5)
		{
			FillBar_Red.fillAmount = BarUpgradeValues [CurrentStamina + 1];
		}
		else
		{
			FillBar_Red.fillAmount = 1 ;
		}
		// Two points per level out of 12: level 0 shows 2/12 and level 5 shows 12/12.
		Text_StaminaValue.text = string.Empty + (( CurrentStamina + 1 ) * 2) + "/12" ;

		UpgradeManager.myScript.Check_UpgradeTypeF (5);
		Check_Stamina ();
		InAppChecker.myScript.Check_AllInApps() ;
	}

	public void Purchase_Stamina()
	{	
		// Leaving level n costs Prices_Stamina[n], and SetCoins is given the negated price.
		if(MenuManager.myScript.GetCoins() >= Prices_Stamina[CurrentStamina])
		{
			MenuManager.myScript.SetCoins(- Prices_Stamina[CurrentStamina]);
			CurrentStamina ++;
			PlayerPrefs.SetInt ( MyGamePrefs.Upgrade_StaminaF	, CurrentStamina);
			Check_Stamina() ;
			// Set_CurrentStamina re-reads the level just saved and calls Check_Stamina again.
			Set_CurrentStamina() ;
			UpgradeManager.myScript.PopUp_UnlockedUpgrade() ;
		}
		else
		{
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In () ;
		}
	}

	public void Check_Stamina()
	{
		char[] Vids = PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
		// Below level 5 this sets only the buy button; Btn_StaminaVideo and Btn_PowerFull keep
		// whatever state they already have.
		if(CurrentStamina < 5)
		{
			VideoCountStamina.text = "Watch " + Vids[CurrentStamina] + " Video(s) \n To Upgrade" ;
			PriceStamina.text = string.Empty + Prices_Stamina[CurrentStamina];
			Btn_StaminaBuy.gameObject.SetActive(true) ;
			if(CurrentStamina == 0) //Free
			{
				Btn_StaminaBuy.gameObject.SetActive(false) ;
			}
		}
		else if(CurrentStamina >= 5)
		{
			Btn_StaminaBuy.gameObject.SetActive(false) ;
			Btn_StaminaVideo.gameObject.SetActive(false) ;
			Btn_PowerFull.gameObject.SetActive(true) ;
		}
	}


	public void Call_VideoStaminaM()
	{
	}
	
	public void VidoeSucceseCheck_StaminaM()
	{
		char[] Vids = PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
		// Decrements the count stored for the current level and writes the string back. When the
		// re-read count is 0 or less, the level rises, so a count of 2 needs two calls.
		int tempCount = TypeCasting.CharToInt(Vids[CurrentStamina]);
		tempCount -- ;
		Vids[CurrentStamina] = TypeCasting.IntToChar(tempCount) ;
		PlayerPrefs.SetString(VideoCount_StaminaMPrefF, new string( Vids ) ) ;
		
		char[] Videos = PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
		VideoCountStamina.text = "Watch " + Videos[CurrentStamina] + " Video(s) \n To Unlock" ;
		if(TypeCasting.CharToInt(Videos[CurrentStamina]) <= 0)
		{
			CurrentStamina ++ ;
			PlayerPrefs.SetInt ( MyGamePrefs.Upgrade_StaminaF	, CurrentStamina);
			Check_Stamina() ;
			Set_CurrentStamina() ;
			UpgradeManager.myScript.PopUp_UnlockedUpgrade() ;
		}
	}
}
