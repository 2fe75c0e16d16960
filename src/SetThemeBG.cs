/*
 * At start, if Is_NeedBGChange is set, picks the background sprite from the number of unlocked
 * levels, one sprite for each band of five.
 */
using UnityEngine;

public class SetThemeBG : MonoBehaviour 
{
	public static SetThemeBG myScript;

	public GameObject BG;
	public Sprite[] BGSprites;

	public bool Is_NeedBGChange;

	void Awake()
	{
		myScript = this;
	}


	void Start()
	{
		// Five or fewer unlocked levels, including a missing key read as 0, use sprite 0. Each
		// later band of five moves up one sprite, up to 26–30 using sprite 5, so six entries are
		// needed. Example: 12 falls in 11–15 and uses BGSprites[2]. Above 30 the scene's sprite is
		// kept.
		if(Is_NeedBGChange)
		{
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[0];
			}
			
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[1];
			}
			
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[2];
			}
			
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[3];
			}
			
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[4];
			}
			
			if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
			{
				BG.GetComponent<UnityEngine.UI.Image>().sprite = BGSprites[5];
			}			
		}
	}
}
