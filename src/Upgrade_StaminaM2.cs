/*
 * Shows and advances a second male stamina track stored under MyGamePrefs.Upgrade_StaminaM2, with
 * its own video-count key. The saved level, 0 to 5, indexes the bar fill, price, percentage and
 * video-count character arrays. Set_CurrentStamina redraws the bars and the points text, then
 * calls Check_Stamina for the labels and buttons. Coins via Purchase_Stamina, or watched videos
 * via VideoCallback and VidoeSucceseCheck_StaminaM, raise the level by one. The new level is saved
 * and everything is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_StaminaM2 : MonoBehaviour {

	public static Upgrade_StaminaM2 myScript;
	
	/// <summary>
	/// Key of a string with one remaining-video character per level.
	/// </summary>
	public static string VideoCount_StaminaM2Pref = "VideoCount_StaminaM2PrefA";

	public Image FillBar_Green ;
	public Image FillBar_Red ;

	public int TotalStamina;
	public int CurrentStamina ;
	public int[] Prices_Stamina;

	public Text PriceStamina , VideoCountStamina ;
	public GameObject Btn_StaminaBuy ;
	public GameObject Btn_StaminaVideo ;
	public GameObject Btn_PowerFull ;
	public Text Text_StaminaValue  , Text_Increseval ;

	public int[] mi_Increaseval ;
	
	public float[] BarUpgradeValues ;
	void Awake(){myScript = this;}
	
	void Start () {
		if(RS_SetPrefsHash.myScript != null){
			// Hands this track's key and UpgradeManager's count string to RS_SetPrefsHash, only
			// when that object exists.
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_StaminaM2Pref  ,UpgradeManager.myScript.UnlockVideoCount_StaminaM2);
		}
	}
	
	public void Set_CurrentStamina()
	{
		CurrentStamina = PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_StaminaM2);

		// BarUpgradeValues is read at the current level and at the next one, up to index 5, so it
		// needs six values.
		FillBar_Green.fillAmount = BarUpgradeValues [CurrentStamina] ;
		if(CurrentStamina < 5)
		{
			FillBar_Red.fillAmount = BarUpgradeValues [CurrentStamina + 1];
		}
		else
		{
			FillBar_Red.fillAmount = 1 ;
		}
		// Two points per level: level 0 shows 2/12.
		Text_StaminaValue.text = string.Empty + (( CurrentStamina + 1 ) * 2) + "/12" ;

		UpgradeManager.myScript.Check_UpgradeTypeM2 (0);
		Check_Stamina ();
		InAppChecker.myScript.Check_AllInApps() ;
	}
	
	public void Purchase_Stamina()
	{
		// Level n costs Prices_Stamina[n], so five prices cover the levels 0 to 4.
		if(MenuManager.myScript.GetCoins() >= Prices_Stamina[CurrentStamina])
		{
			MenuManager.myScript.SetCoins(- Prices_Stamina[CurrentStamina]);
			CurrentStamina ++;
			PlayerPrefs.SetInt ( MyGamePrefs.Upgrade_StaminaM2	, CurrentStamina);
			Check_Stamina() ;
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
		char[] Vids = PlayerPrefs.GetString(VideoCount_StaminaM2Pref).ToCharArray();
		// Labels are filled only below level 5, which keeps the index-based reads within five
		// entries. At level 5 the buttons switch to the full state.
		if(CurrentStamina < 5)
		{
			VideoCountStamina.text = "Watch " + Vids[CurrentStamina] + " Video(s) \n To Upgrade" ;
			PriceStamina.text = string.Empty + Prices_Stamina[CurrentStamina];

			Text_Increseval.text = "Icreases by "+ mi_Increaseval[ CurrentStamina ] + " %";
			Btn_StaminaBuy.gameObject.SetActive(true) ;
			print("Current Stamina : " + CurrentStamina) ;
		}
		else if(CurrentStamina >= 5)
		{
			Btn_StaminaBuy.gameObject.SetActive(false) ;
			Btn_StaminaVideo.gameObject.SetActive(false) ;
			Btn_PowerFull.gameObject.SetActive(true) ;

			Text_Increseval.text = "Stamina Full " ;
		}
	}

	public void Call_VideoStaminaM()
	{
		// The result arrives later in VideoCallback, not as a return value.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}

	void VideoCallback(eBUTTON_CALL_STATE _state)
	{
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
		{
			VidoeSucceseCheck_StaminaM();
		}
	}


	public void VidoeSucceseCheck_StaminaM()
	{
		char[] Vids = PlayerPrefs.GetString(VideoCount_StaminaM2Pref).ToCharArray();
		// Each finished video lowers the count for the current level by one. For a count of 3, the
		// third call reaches 0, raises the level and shows the unlock popup.
		int tempCount = TypeCasting.CharToInt(Vids[CurrentStamina]);
		tempCount -- ;
		Vids[CurrentStamina] = TypeCasting.IntToChar(tempCount) ;
		PlayerPrefs.SetString(VideoCount_StaminaM2Pref, new string( Vids ) ) ;

		char[] Videos = PlayerPrefs.GetString(VideoCount_StaminaM2Pref).ToCharArray();
		VideoCountStamina.text = "Watch " + Videos[CurrentStamina] + " Video(s) \n To Unlock" ;
		if(TypeCasting.CharToInt(Videos[CurrentStamina]) <= 0)
		{
			CurrentStamina ++ ;
			PlayerPrefs.SetInt ( MyGamePrefs.Upgrade_StaminaM2	, CurrentStamina);
			Check_Stamina() ;
			Set_CurrentStamina() ;
			UpgradeManager.myScript.PopUp_UnlockedUpgrade() ;
		}
		else
		{
			
		}
	}
}
