/*
 * Drives the player fighter's animator and reacts to damage. An attack sets PlayerState and fires
 * an animator trigger named after that state, and can first turn the character and slide the
 * camera. Incoming hits go through Call_PlayerHurt, which lowers PlayerHealth and refreshes the
 * game manager's life bar. It then either replays the hit trigger or switches to Dead and starts
 * the level-fail flow. Each uppercut check schedules a delayed hit, which lands only if the
 * current AI was within 1.25 units and the state is still that uppercut when the delay ends.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour 
{

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static PlayerController myScript;

	[Header ("Player Controls Settings")]
	public GameObject MyPlayerObj;
	public Animator MyAnimator;

	[Space(5f)]

	public GameObject Point_Start;
	public GameObject Point_End;

	public GameObject mg_ShieldEffect;
	/// <summary>
	/// While true, Call_PlayerHurt returns at once, so no damage or hit animation is applied.
	/// </summary>
	public bool mb_ShieldMode;

	/// <summary>
	/// The member name is used as the animator trigger name, so Puch_R1 fires the trigger
	/// "Puch_R1".
	/// </summary>
	public PlayerAnimStates PlayerState = PlayerAnimStates.Idle;

	public float PlayerHealth;

	/// <summary>
	/// Scratch distance shared by the four uppercut checks; each check sets it and reads it
	/// straight away.
	/// </summary>
	private float _dist;

	public GameObject PlayerHitObj_HandR;
	public GameObject PlayerHitObj_HandL;
	public GameObject PlayerHitObj_Leg1L;
	public GameObject PlayerHitObj_Leg2L;
	public GameObject PlayerHitObj_Leg1R;
	public GameObject PlayerHitObj_Leg2R;




	public enum PlayerAnimStates
	{
		Idle,

		Puch_R1,
		Puch_L1,
		Punch_BackSwing_R,
		Punch_BackSwing_L,
		Kick_HighR1,
		Kick_HighL1,
		Kick_MidR1,
		Kick_BackMidR1,
		LowKickRound_R1,

		Special_PunchR1,
		Special_AxeKick,
		Special_FootBazo,

		UpperCut_L,
		UpperCut_R,
		MidUpperCut_L,
		MidUpperCut_R,

		Hit_HighLeft_Med,
		Hit_HighRight_Med,
		
		Hit_HighLeft_Weak,
		Hit_HighRight_Weak,

		Dead
	};


	void Awake()
	{
		myScript = this;
	}


	// Use this for initialization
	void Start () 
	{
		// Ping-pongs a value between 0 and 1 over 20 seconds and calls UpdateValue by name with it
		// on each step, so the idle pose blends slowly back and forth.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0 , "to", 1, "time", 20f,"islocal",true,"looptype", iTween.LoopType.pingPong, "delay" , 0,"onupdate","UpdateValue", "easetype", iTween.EaseType.linear));
	}
	
	public void UpdateValue (float _value)
	{
		MyAnimator.SetFloat("IdleBlend", _value);
	}

	// Update is called once per frame
	void Update () 
	{
		// Pins the model's local x to 70.6 every frame and keeps its y and z, so any sideways
		// drift is cancelled.
		MyPlayerObj.transform.localPosition = new Vector3(70.6f,MyPlayerObj.transform.localPosition.y,MyPlayerObj.transform.localPosition.z);
	}



	/// <summary>
	/// Must be run through StartCoroutine. An angle of exactly 180 slides the camera's parent to
	/// local z -0.5; any other angle slides it to +0.5. Either slide takes 0.5 seconds. After
	/// _delay seconds the model's Y rotation is set to _value.
	/// </summary>
	public IEnumerator SetCharY(float _value, float _delay)
	{
		yield return new WaitForSeconds(0f);

		if (_value == 180) 
		{
			iTween.MoveTo(CameraSlideFollow.myScript.MyCamera.transform.parent.gameObject,
				iTween.Hash("z", -0.5f,
					"time", 0.5,
					      "delay", 0f,
					      "easeType", iTween.EaseType.easeOutBack,
					      "islocal",true));
		}
		else
		{
			iTween.MoveTo(CameraSlideFollow.myScript.MyCamera.transform.parent.gameObject,
				iTween.Hash("z", 0.5f,
					"time", 0.5,
					"delay", 0f,
					"easeType", iTween.EaseType.easeOutBack,
					"islocal",true));
		}

		yield return new WaitForSeconds(_delay);

		// Only the Y angle changes; the x and z Euler angles are kept.
		MyPlayerObj.gameObject.transform.localEulerAngles = new Vector3 (MyPlayerObj.gameObject.transform.localEulerAngles.x, _value, MyPlayerObj.gameObject.transform.localEulerAngles.z);
	}

	public float GetCharY()
	{
		return MyPlayerObj.gameObject.transform.localEulerAngles.y;
	}

	public float GetCharDir()
	{
		// Treats the model's world position as a direction, converts it into the model's local
		// space and returns the x part.
		return MyPlayerObj.transform.InverseTransformDirection(MyPlayerObj.transform.position).x;
	}





	public void SetTrigger_PlayerAnim()
	{
		MyAnimator.SetTrigger(PlayerState.ToString());
	}


	public void SetInt_PlayerAnim(int _animCount)
	{
		print("AnimCount : " + _animCount);
		// Player_DeadAnim sends 100 to 105 here to select a death clip.
		MyAnimator.SetInteger("AnimCount", _animCount);
	}





	/// <summary>
	/// Starts the turn coroutine with no extra delay, then fires the attack trigger.
	/// </summary>
	public void PlayerAttack(PlayerAnimStates _state, float _angle)
	{
		StartCoroutine(SetCharY(_angle, 0f));
		PlayerState = _state;
		SetTrigger_PlayerAnim();
	}

	/// <summary>
	/// Fires the attack trigger without turning the character or moving the camera.
	/// </summary>
	public void PlayerAttack(PlayerAnimStates _state)
	{
		PlayerState = _state;
		SetTrigger_PlayerAnim();
	}







	/// <summary>
	/// Each case sets the hit state first, so that Check_Player_Health fires the matching trigger.
	/// Player_DeadAnim runs after health has been updated, because it acts only once health is 0 or
	/// less. Death clips: 0 → 100, 1 → 105, 2 → 104, 3 → 103. Any other _animval is ignored.
	/// </summary>
	public void Call_PlayerHurt(int _animval, int _hurtVal)
	{
		if(mb_ShieldMode)return;

		switch(_animval)
		{
		case 0:
			PlayerState = PlayerAnimStates.Hit_HighLeft_Med;
			Check_Player_Health(_hurtVal);
			Player_DeadAnim(0);
			break;
			
		case 1:
			PlayerState = PlayerAnimStates.Hit_HighRight_Med;
			Check_Player_Health(_hurtVal);
			Player_DeadAnim(5);
			break;

			//Weak
		case 2:
			PlayerState = PlayerAnimStates.Hit_HighLeft_Weak;
			Check_Player_Health(_hurtVal);
			Player_DeadAnim(4);
			break;
			
		case 3:
			PlayerState = PlayerAnimStates.Hit_HighRight_Weak;
			Check_Player_Health(_hurtVal);
			Player_DeadAnim(3);
			break;
		}
	}






	/// <summary>
	/// A result of 10 or less counts as death and sets health to 0. Example: 30 health hit for 25
	/// leaves 5, so health becomes 0 and the state becomes Dead. Unless the level is already
	/// complete or failed, the game then enters the Life state, plays the death sound and calls
	/// Call_LF(0). A result above 10 just fires the current hit trigger.
	/// </summary>
	public void Check_Player_Health(float _val)
	{
		PlayerHealth -= _val;

		// Runs before the clamp below, so the life bar sees the reduced value, for example 5
		// rather than 0.
		GameManager.myScript.CheckPlayerLifeBar();
		if (PlayerHealth <= 10)
		{
			PlayerHealth = 0;

			if (PlayerState != PlayerAnimStates.Dead)
			{
				PlayerState = PlayerAnimStates.Dead;


				// A death after the level has completed or failed only changes the player state.
				if(GameManager.myScript.m_GameState != GameManager.e_GameState.LevelComplete &&
				   GameManager.myScript.m_GameState != GameManager.e_GameState.LevelFail)
				{
					GameManager.myScript.m_GameState = GameManager.e_GameState.Life;

					Debug.Log ("---- Player Dead :::: Show Watch Video Popup");
					if(SoundsManager.myScript != null)
						SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayerDie, false);

					GameManager.myScript.Call_LF(0);
				}
			}
		}
		else
		{
			SetTrigger_PlayerAnim();
		}
	}





	

	/// <summary>
	/// Picks a death clip only while the current AI is not dead and health is 0 or less. Values
	/// outside 0 to 5 send nothing.
	/// </summary>
	void Player_DeadAnim(int _deadval)
	{
		if(AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().m_AIState != AIChar_Handler.e_AIState.AI_Dead && PlayerHealth <= 0)
		{
			switch(_deadval)
			{
				case 0:
					SetInt_PlayerAnim(100);
					break;

				case 1:
					SetInt_PlayerAnim(101);
					break;

				case 2:
					SetInt_PlayerAnim(102);
					break;

				case 3:
					SetInt_PlayerAnim(103);
					break;

				case 4:
					SetInt_PlayerAnim(104);
					break;

				case 5:
					SetInt_PlayerAnim(105);
					break;
			}
		}			
	}





	public void PlayerSet_Idle()
	{PlayerState = PlayerAnimStates.Idle;
	}






	/// <summary>
	/// If the current AI is within 1.25 units, schedules ShowParticleR for 0.2 seconds later. The
	/// two mid-uppercut checks wait 0.3 seconds instead.
	/// </summary>
	public void Check_UpperCutHitR()
	{
		if(AIChar_Generator.myScript != null)
		{
			_dist = Vector3.Distance(gameObject.transform.position, AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			
			if(_dist < 1.25f)
			{			
				Invoke ("ShowParticleR", 0.2f);
			}
		}
	}

	void ShowParticleR()
	{
		// Re-checks the state when the delay ends, so nothing lands if another state replaced the
		// uppercut in the meantime.
		if(PlayerState == PlayerAnimStates.UpperCut_R)
		{
			// Spawns the hit effect at the hand's emission point and points the hand's collision
			// handler at the AI's first collider found by GetComponentInChildren. It then applies
			// the hit and removes the effect after one second.
			GameObject PunchExplo = Instantiate(GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().mg_EmmisionPos.transform.position, Quaternion.identity);							
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().col = AIChar_Generator.myScript.mg_CurrentAIChar.transform.gameObject.GetComponentInChildren<Collider>();		
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().ApplyHit();					
			Destroy(PunchExplo,1);	
		}
	}





	/// <summary>
	/// Left-hand form of Check_UpperCutHitR, with the same range and delay.
	/// </summary>
	public void Check_UpperCutHitL()
	{
		if(AIChar_Generator.myScript != null)
		{
			_dist = Vector3.Distance(gameObject.transform.position, AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			
			if(_dist < 1.25f)
			{			
				Invoke ("ShowParticleL", 0.2f);
			}
		}
	}

	void ShowParticleL()
	{
		if(PlayerState == PlayerAnimStates.UpperCut_L)
		{
			GameObject PunchExplo = Instantiate(GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().mg_EmmisionPos.transform.position, Quaternion.identity);
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().col = AIChar_Generator.myScript.mg_CurrentAIChar.transform.gameObject.GetComponentInChildren<Collider>();			
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().ApplyHit();						
			Destroy(PunchExplo,1);
		}
	}








	public void Check_MidUpperCutHitR()
	{
		if(AIChar_Generator.myScript != null)
		{
			_dist = Vector3.Distance(gameObject.transform.position, AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			
			if(_dist < 1.25f)
			{			
				Invoke ("ShowParticleMR", 0.3f);
			}
		}
	}
	
	/// <summary>
	/// Same landing steps as ShowParticleR, gated on MidUpperCut_R.
	/// </summary>
	void ShowParticleMR()
	{
		if(PlayerState == PlayerAnimStates.MidUpperCut_R)
		{
			GameObject PunchExplo = Instantiate(GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().mg_EmmisionPos.transform.position, Quaternion.identity);							
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().col = AIChar_Generator.myScript.mg_CurrentAIChar.transform.gameObject.GetComponentInChildren<Collider>();		
			PlayerHitObj_HandR.GetComponent<Player_CollisionHandler>().ApplyHit();					
			Destroy(PunchExplo,1);	
		}
	}





	public void Check_MidUpperCutHitL()
	{
		if(AIChar_Generator.myScript != null)
		{
			_dist = Vector3.Distance(gameObject.transform.position, AIChar_Generator.myScript.mg_CurrentAIChar.transform.position);
			
			if(_dist < 1.25f)
			{			
				Invoke ("ShowParticleML", 0.3f);
			}
		}
	}
	
	/// <summary>
	/// Same landing steps as ShowParticleL, gated on MidUpperCut_L.
	/// </summary>
	void ShowParticleML()
	{
		if(PlayerState == PlayerAnimStates.MidUpperCut_L)
		{
			GameObject PunchExplo = Instantiate(GameManager.myScript.mg_PlayerHitFX, PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().mg_EmmisionPos.transform.position, Quaternion.identity);
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().col = AIChar_Generator.myScript.mg_CurrentAIChar.transform.gameObject.GetComponentInChildren<Collider>();			
			PlayerHitObj_HandL.GetComponent<Player_CollisionHandler>().ApplyHit();						
			Destroy(PunchExplo,1);
		}
	}
}
