/*
 * Charges a single power meter and marks a power ready when it fills. FillPower animates the red
 * fill from 0 to 1 and fades in the icon over PowerFillTime. PowerFillled then sets the flag for
 * whatever CurrentPower is at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperPower : MonoBehaviour 
{
	public static SuperPower myScript;

	public enum Powers
	{
		None,

		PowerPunch,
		AxeKick,
		FootBazo
	};

	public float PowerFillTime;

	public Image FillRed;
	public Image Icon;

	public Powers CurrentPower;

	public bool Is_PowerPuch;
	public bool Is_AxeKick;
	public bool Is_FootBazo;

	void Awake()
	{
		myScript = this;
	}


	// Use this for initialization
	void Start () 
	{
		FillPower();	
	}


	public void FillPower()
	{
		ValueTo.SetValueTo (FillRed.gameObject, 0, 1, PowerFillTime, 0, iTween.EaseType.linear);
		
		AlphaScript.AlphFade (Icon.gameObject, 1, PowerFillTime, 0, iTween.EaseType.linear, true);

		Invoke("PowerFillled", PowerFillTime);
	}	


	public void PowerFillled()
	{
		if(CurrentPower == Powers.PowerPunch)
		{
			Is_PowerPuch = true;
		}

		if(CurrentPower == Powers.AxeKick)
		{
			Is_AxeKick = true;
		}

		if(CurrentPower == Powers.FootBazo)
		{
			Is_FootBazo = true;
		}
	}


	/// <summary>
	/// Clears the flag for the given power and starts a new fill; None does nothing.
	/// </summary>
	public void RefillPower(Powers _powers)
	{
		if(_powers == Powers.PowerPunch)
		{
			Is_PowerPuch = false;
			FillPower();
		}

		if(_powers == Powers.AxeKick)
		{
			Is_AxeKick = false;
			FillPower();
		}

		if(_powers == Powers.FootBazo)
		{
			Is_FootBazo = false;
			FillPower();
		}
	}
}
