/*
 * Shows an enjoy prompt and then a rate prompt over a dimmed backdrop, and hides the rate button
 * once the player has rated. TweenEnjoy_In fades in the backdrop and grows the enjoy panel.
 * TweenRate_In swaps that panel for the rate panel, and Tween_Out shrinks both panels.
 */
using UnityEngine;

public class RateManager : MonoBehaviour 
{
	public static RateManager myScript;

	public GameObject BtnRate;

	public GameObject Panel_Enjoy;
	public GameObject Panel_Rate;
	public GameObject BlackAlpha;


	void Awake()
	{
		myScript = this;

		// Only the key's presence is checked, so any stored value hides the button.
		if(PlayerPrefs.HasKey("RATEIT"))
		{
			BtnRate.gameObject.SetActive(false);
		}
	}


	public void TweenEnjoy_In()
	{
		AlphaScript.AlphFade (BlackAlpha, 0.95f, 0.25f, 0, iTween.EaseType.linear, true);

		iTween.ScaleTo(Panel_Enjoy.gameObject, iTween.Hash("x", 1,"y", 1, "time", 0.25f,"delay",0f, "easeType", iTween.EaseType.easeInOutExpo, "islocal",true));
	}	


	public void TweenRate_In()
	{
		// A time of zero collapses the enjoy panel at once, before the rate panel grows.
		iTween.ScaleTo(Panel_Enjoy.gameObject, iTween.Hash("x", 0,
													"y", 0,
													"time", 0f,
													"delay",0f, 
													"easeType", iTween.EaseType.easeInOutExpo, "islocal",true));

		iTween.ScaleTo(Panel_Rate.gameObject, iTween.Hash("x", 1,"y", 1, 
													"time", 0.25f,
													"delay", 0f, 
													"easeType", iTween.EaseType.easeInOutExpo, "islocal",true));
	}


	public void Tween_Out()
	{
		AlphaScript.AlphFade (BlackAlpha, 0f, 0.25f, 0, iTween.EaseType.linear, false);

		iTween.ScaleTo(Panel_Enjoy.gameObject, iTween.Hash("x", 0,"y", 0, "time", 0.25f,"delay",0f, "easeType", iTween.EaseType.linear, "islocal",true));
		iTween.ScaleTo(Panel_Rate.gameObject, iTween.Hash("x", 0,"y", 0, "time", 0.25f,"delay",0f, "easeType", iTween.EaseType.linear, "islocal",true));
	}


	public void BtnAct_Rate()
	{
		BtnRate.gameObject.SetActive(false);
		// Saves the key that Awake checks, so the button stays hidden on later loads.
		PlayerPrefs.SetString("RATEIT", "DONE");
	}
}
