/*
 * Browses five male tattoos, unlocks them with coins or watched videos, and applies the equipped
 * one to a single skinned mesh. Count_ITatto runs 1 to 5, and every per-tattoo array is read at
 * Count_ITatto - 1. The ownership string under MyGamePrefs.Upgrade_TattooM marks owned slots with
 * '1'. Upgrade_TattooM_Sel holds the equipped tattoo number, and Set_SelectedTattoos uses it
 * directly as a material index. Set_UpgradeTatto picks the starting tattoo and Check_TattoM
 * redraws. A purchase or the last required video marks the slot owned and equips it. Videos are
 * requested through ExternalInterfaceHandler, and VideoCallback is the return path.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_TattooM : MonoBehaviour {

	public static Upgrade_TattooM myScript;	
	[Header("MALE TATTOO : ")]
	public	GameObject[]	Upgrades_Tattos;
	public	int[]			Price_TattoosM;
	public	string[]		TattosNamesM;

	public	Text			Text_PriceTattoM , Text_TattoVideo , Text_TattoNameM ;
	public	GameObject		Btn_TattoBuy , Btn_TattoVideo , Btn_NextTatto , Btn_PrevTatto , Btn_EquipTatto, Btn_EquipedTatto ; 
	public	GameObject		TattoBaseObjM ;
	/// <summary>
	/// Read at the saved selection number, so entry 0 is used while nothing is equipped, and six
	/// entries cover tattoo 5.
	/// </summary>
	public	Material[]		Upgrade_TattoObjM;

	/// <summary>
	/// Browsed tattoo number from 1 to 5.
	/// </summary>
	public int Count_ITatto ;
	/// <summary>
	/// Key of the string whose character n holds the videos still needed for tattoo n + 1.
	/// </summary>
	public static string VideoCount_TattooMPref = "VideoCount_TattooMPrefA";

	void Awake(){myScript = this;}

	void Start () {
		if(RS_SetPrefsHash.myScript != null){
			// Passes this key and UpgradeManager's count string to RS_SetPrefsHash when that
			// object exists. Set_SelectedTattoos then runs either way.
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_TattooMPref	,UpgradeManager.myScript.UnlockVideoCount_TattooM);
		}
		Set_SelectedTattoos() ;
	}
	public void Set_SelectedTattoos()
	{
		// materials[0] is this renderer's own instance, so copying properties changes only this
		// mesh's tattoo look.
		TattoBaseObjM.GetComponent< SkinnedMeshRenderer >().materials[0].CopyPropertiesFromMaterial(Upgrade_TattoObjM[PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_TattooM_Sel)]);
		InAppChecker.myScript.Check_AllInApps();
	}
	
	public	void	BtnAct_UpgradeNext()
	{
		if( Count_ITatto < 5 ){ Count_ITatto ++ ;	}	Check_TattoM() ; 
	}
	public	void	BtnAct_UpgradePrev()
	{
		// The count stops at 1, but Check_TattoM still redraws.
		if( Count_ITatto > 1  ){ Count_ITatto -- ;	}	Check_TattoM() ;
	}
	public	void	Set_UpgradeTatto()
	{
		char[] Glos = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM).ToCharArray();
		// A stored 0 means no tattoo is equipped yet, so browsing opens on tattoo 1.
		if(PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_TattooM_Sel) != 0){Count_ITatto = PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_TattooM_Sel);}
		else{ Count_ITatto = 1;}
		
		UpgradeManager.myScript.Check_UpgradeTypeM (2);
		Check_TattoM() ;
	}
	
	public	void	Check_TattoM()
	{
		char[] Vids		= PlayerPrefs.GetString(VideoCount_TattooMPref).ToCharArray();		
		char[] Glos = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM).ToCharArray();
		
		for( int i = 0 ; i < 5 ; i ++ )
		{
			// Only the browsed preview is scaled to full size. With Count_ITatto 4, index 3 grows
			// and the others shrink within 0.25 seconds.
			if(Count_ITatto - 1 == i ) {iTween.ScaleTo(Upgrades_Tattos[i].gameObject, iTween.Hash("x", 1 , "y" , 1 , "time", .25f , "delay" , 0  , "easeType" , iTween.EaseType.easeInExpo, "islocal", true));}
			else{						iTween.ScaleTo(Upgrades_Tattos[i].gameObject, iTween.Hash("x", 0 , "y" , 0 , "time", .25f , "delay" , 0  , "easeType" , iTween.EaseType.easeOutExpo, "islocal", true));}
		}

		Text_TattoNameM.text = string.Empty + TattosNamesM[Count_ITatto - 1] ;

		// A '1' in the ownership string means owned; for Count_ITatto 2 the check reads index 1.
		if ( Glos [ Count_ITatto - 1 ] != '1' )
		{
			Btn_TattoBuy.gameObject.SetActive (true);
			// Tattoo 1 is offered only through the video button.
			if(Count_ITatto == 1){Btn_TattoBuy.gameObject.SetActive (false);}
			Btn_TattoVideo.gameObject.SetActive (true);
			Text_PriceTattoM.text = string.Empty + Price_TattoosM[Count_ITatto - 1] ;
			Text_TattoVideo.text = "Watch " + Vids[Count_ITatto - 1] + " Video(s) \n To Unlock" ;
			Btn_EquipTatto.gameObject.SetActive(false);
			Btn_EquipedTatto.gameObject.SetActive(false);
		}
		else
		{
			Btn_TattoBuy.gameObject.SetActive (false);
			Btn_TattoVideo.gameObject.SetActive (false);
			// Equipped and Equip are exclusive; landing on the equipped tattoo also reapplies its
			// material.
			if(PlayerPrefs.GetInt ( MyGamePrefs.Upgrade_TattooM_Sel) ==	Count_ITatto)
			{	
				Btn_EquipTatto.gameObject.SetActive(false);
				Btn_EquipedTatto.gameObject.SetActive(true);
				Set_SelectedTattoos() ;
			}
			else
			{	
				Btn_EquipTatto.gameObject.SetActive(true);
				Btn_EquipedTatto.gameObject.SetActive(false);
			}
		}
		
		// Each arrow fades to half alpha at the end of the range it cannot pass.
		if(Count_ITatto >= 5 ){	AlphaScript.AlphFade(Btn_NextTatto, 0.5f ,  0.0f , 0.0f , iTween.EaseType.linear , true);	}
		else if(Count_ITatto < 5 ){	AlphaScript.AlphFade(Btn_NextTatto, 1.0f ,  0.0f , 0.0f , iTween.EaseType.linear , true);	}

		if(Count_ITatto <= 1 ){	AlphaScript.AlphFade(Btn_PrevTatto, 0.5f ,  0.0f , 0.0f , iTween.EaseType.linear , true);	}
		else if(Count_ITatto > 1 ){	AlphaScript.AlphFade(Btn_PrevTatto, 1.0f ,  0.0f , 0.0f , iTween.EaseType.linear , true);	}
	}
	
	public	void	PurchaseCheck_GloveM()
	{
		// The browsed tattoo's price is checked and then subtracted through SetCoins with a
		// negative amount.
		if( MenuManager.myScript.GetCoins( ) >= Price_TattoosM[ Count_ITatto - 1] )
		{
			MenuManager.myScript.SetCoins( (- Price_TattoosM[ Count_ITatto - 1]));

			char[] Glos = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM).ToCharArray();
			Glos[Count_ITatto - 1] = '1';
			PlayerPrefs.SetString( MyGamePrefs.Upgrade_TattooM, new string(Glos) ); 
			UpgradeManager.myScript.PopUp_UnlockedUpgrade() ;
			// Equips immediately after buying, setting the buttons itself rather than calling
			// Check_TattoM.
			BtnAct_EquipTattoM() ;

		}
		else
		{
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In () ;
		}
	}
	
	public	void	BtnAct_EquipTattoM()
	{
		Btn_TattoBuy.gameObject.SetActive (false);
		Btn_TattoVideo.gameObject.SetActive (false);
		Btn_EquipTatto.gameObject.SetActive(false);
		Btn_EquipedTatto.gameObject.SetActive(true);
		// Stores the equipped number read by Set_SelectedTattoos and by Set_UpgradeTatto on the
		// next visit.
		PlayerPrefs.SetInt ( MyGamePrefs.Upgrade_TattooM_Sel , Count_ITatto );
		Set_SelectedTattoos() ;
	}
	
	
	public void Call_VideoTattoM()
	{
		// Requests a video; the result comes back later through VideoCallback.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
	}

	void VideoCallback(eBUTTON_CALL_STATE _state)
	{
		// Only CharacterUnlockVideoAds counts as a finished video.
		if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
		{
			VidoeSucceseCheck_TattoM();
		}
	}
	
	public void VidoeSucceseCheck_TattoM()
	{
		char[] Vids = PlayerPrefs.GetString(VideoCount_TattooMPref).ToCharArray();
		// Each finished video lowers the browsed tattoo's count by one. For a count of 2, the
		// second call reaches 0 and unlocks the tattoo.
		int tempCount = TypeCasting.CharToInt(Vids[Count_ITatto - 1]);
		tempCount -- ;
		Vids[Count_ITatto - 1] = TypeCasting.IntToChar(tempCount) ;
		PlayerPrefs.SetString(VideoCount_TattooMPref, new string( Vids ) ) ;
		
		char[] Videos = PlayerPrefs.GetString(VideoCount_TattooMPref).ToCharArray();
		Text_TattoVideo.text = "Watch " + Videos[Count_ITatto - 1] + " Video(s) \n To Unlock" ;
		if(TypeCasting.CharToInt(Videos[Count_ITatto - 1]) <= 0)
		{
			// At zero the slot is marked owned, then equipped, then the unlock popup shows.
			char[] Glos = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM).ToCharArray();
			Glos[Count_ITatto - 1] = '1';
			PlayerPrefs.SetString(MyGamePrefs.Upgrade_TattooM, new string(Glos) ); 

			BtnAct_EquipTattoM() ;
			UpgradeManager.myScript.PopUp_UnlockedUpgrade() ;
		}
		else
		{
			
		}
	}
}
