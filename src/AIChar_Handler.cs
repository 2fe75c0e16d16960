/*
 * Drives one enemy fighter: it walks an enemy to the nearer of two fight points, runs a
 * self-rescheduling coroutine that picks random punches or kicks, and takes hits that lower health
 * and may end in a death animation. Much of the work acts on whichever enemy
 * AIChar_Generator.myScript.mg_CurrentAIChar points at, not on this instance, so every handler
 * steers that one shared current enemy. Looping animations use the Animator integer "AnimCount",
 * and one-shot moves use triggers named after the e_AIState value. AI_Animator is only fetched in
 * Start, so the hurt and animation calls depend on Start having run. On death the handler spawns
 * or queues the next enemy by game mode and level type, then deactivates its object after a delay.
 */
using UnityEngine;
using System.Collections;

public class AIChar_Handler : MonoBehaviour
{
	[Range(0,10)]
	public int AI_Power;
	public bool mb_BossChar;
	public bool mb_WithWeapon;
	public float mf_WalkSpeed;
	
	public enum e_AIState
	{
		AI_Idle,
		AI_Punch_L1,
		AI_Punch_R1,
		AI_Kick_HighL1,
		AI_Kick_HighR1,
		AI_LowKickRound_R1,
		
		AI_HurtL,
		AI_HurtR,
		AI_Walk,
		AI_Run,
		AI_Dead,
		AI_Hit_HighLeft_Med,
		AI_Hit_HighRight_Med,
		AI_Hit_HighLeft_Weak,
		AI_Hit_HighRight_Weak,
		AI_Hit_SuperPunch,
	}
	
	public enum e_DefaultState
	{
		None,
		Punch,
		Kick,
	}
	/// <summary>
	/// One-shot choice for the next attack: NormalChar_Animations reads it on the current enemy,
	/// plays a punch or kick, then resets it to None so later attacks are random.
	/// </summary>
	[Header ("Default State :")]
	public e_DefaultState m_DefaultState;
	
	[Header ("---------------------^^^^^^------------------------")]
	[Space(10)]
	public float mf_Health;
	public e_AIState m_AIState;
	
	[HideInInspector]
	public Animator AI_Animator;

	/// <summary>
	/// Rewritten every frame by the movement code to whichever of the generator's left or right
	/// fight points is nearer.
	/// </summary>
	public GameObject AI_FightPos;
	/// <summary>
	/// mf_mintime and mf_maxtime bound the random pause between attack rounds in Start_Fight.
	/// </summary>
	public float mf_mintime;
	public float mf_maxtime;

	Transform AI_AttackPos;
	public Transform AI_SlotPos;

	public GameObject mg_Player;

	float RDist;
	float LDist;
	/// <summary>
	/// Request to begin attacking; the movement code consumes it (sets it false) when the enemy
	/// stands on its fight point and starts Start_Fight.
	/// </summary>
	public bool StartFight;

	/// <summary>
	/// Static, so it counts deaths across all handlers; it is incremented in AfterDelay and only
	/// logged.
	/// </summary>
	public static int Deathcount;
	
	void Awake ()
	{
	}
	
	void Start ()
	{
		gameObject.SetActive (true);
		mg_Player = GameObject.FindGameObjectWithTag ("Player");
		AI_Animator = GetComponent<Animator> ();
		if (PlayerPrefs.HasKey (MyGamePrefs.IsNeedTut))
		{
			StartFight = true;
		}
		// Calls UpdateValue with a value running linearly 0 to 1 over 20 s and back, so the idle
		// blend sweeps through a full cycle every 40 s.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", 1, "time", 20f, "islocal", true, "looptype", iTween.LoopType.pingPong, "delay", 0, "onupdate", "UpdateValue", "easetype", iTween.EaseType.linear));
	}

	public void UpdateValue (float _value)
	{
		if (m_AIState != e_AIState.AI_Dead)
		{
			AI_Animator.SetFloat ("AI_IdleBlend", _value);
		}
	}
	
	/// <summary>
	/// CancelInvoke with no name drops every pending Invoke on this handler, which stops an
	/// AI_MovetoSlot repetition; the new target is stored but nothing moves toward it here.
	/// </summary>
	public void MoveTo_Attackpos (Transform AttackPos)
	{
		CancelInvoke ();
		AI_SlotPos = AttackPos;
	}
	
	// Move towards Slot Position.------------------------
	public void MoveTo_SlotPos (Transform SlotPos)
	{
		// Repeats AI_MovetoSlot every 0.01 s until the slot is reached, where AI_MovetoSlot
		// cancels itself.
		InvokeRepeating ("AI_MovetoSlot", 0.01f, 0.01f);
		AI_SlotPos = SlotPos;
	}
	
	void AI_MovetoSlot ()
	{
		if (AI_SlotPos)
		{
			m_AIState = e_AIState.AI_Walk;
			SetInt_AIAnim (10);
			transform.position = Vector3.MoveTowards (transform.position, AI_SlotPos.transform.position, 0.5f * Time.deltaTime);
			// Exact equality works because MoveTowards lands precisely on the target once the
			// remaining gap is within one step.
			if (transform.position == AI_SlotPos.transform.position)
			{
				m_AIState = e_AIState.AI_Idle;
				SetInt_AIAnim (0);
				CancelInvoke ("AI_MovetoSlot");
			}
		}
	}
	
	/// <summary>
	/// One attack round: after the delay, if the game state is not Life, this enemy and the player
	/// are alive and a current enemy exists, it may attack and then schedules the next round.
	/// </summary>
	IEnumerator Start_Fight (float _delay)
	{
		yield return new WaitForSeconds (_delay);

		if (GameManager.myScript.m_GameState != GameManager.e_GameState.Life && m_AIState != e_AIState.AI_Dead && 
		    PlayerController.myScript.PlayerState != PlayerController.PlayerAnimStates.Dead && 
		    AIChar_Generator.myScript.mg_CurrentAIChar)
		{
			if (mb_BossChar)
			{
				if (m_AIState != e_AIState.AI_Hit_HighLeft_Med ||
				    m_AIState != e_AIState.AI_Hit_HighRight_Med ||
				    m_AIState != e_AIState.AI_Hit_HighLeft_Weak ||
				    m_AIState != e_AIState.AI_Hit_HighRight_Weak ||
				    m_AIState != e_AIState.AI_Hit_SuperPunch)
				{
					// Attacks only start from Idle, so a walking or hit enemy skips this round
					// while the loop keeps running.
					if (m_AIState == e_AIState.AI_Idle)
					{
						BossChar_Animations ();
					}
				}
			}
			else
			{
				if (m_AIState != e_AIState.AI_Hit_HighLeft_Med ||
				    m_AIState != e_AIState.AI_Hit_HighRight_Med ||
				    m_AIState != e_AIState.AI_Hit_HighLeft_Weak ||
				    m_AIState != e_AIState.AI_Hit_HighRight_Weak ||
				    m_AIState != e_AIState.AI_Hit_SuperPunch)
				{
					if (m_AIState == e_AIState.AI_Idle)
					{
						NormalChar_Animations ();
					}
				}
			}
			StopCoroutine ("Start_Fight");
			if (m_AIState != e_AIState.AI_Dead && PlayerController.myScript.PlayerState != PlayerController.PlayerAnimStates.Dead && AIChar_Generator.myScript.mg_CurrentAIChar)
			{
				// Random.Range with floats includes both ends; with mf_mintime 1 and mf_maxtime 3
				// the next round comes 1 to 3 s later.
				StartCoroutine (Start_Fight (Random.Range (mf_mintime, mf_maxtime)));
			}
		}
	}

	void BossChar_Animations ()
	{
		// Random.Range with ints excludes the upper bound, so _val is 0 or 1 with even odds: a
		// normal attack or a crouch attack.
		int _val = Random.Range (0, 2);
		if (_val == 0)
		{
			NormalChar_Animations ();
		}
		else if (_val == 1)
		{
			Call_CrouchAnims ();
		}
	}

	void Call_CrouchAnims ()
	{
		// AnimCount 5 holds the crouch; then either a punch follows after 1 s, or a low round kick
		// fires now and AnimCount returns to 0 after 1.25 s.
		SetInt_AIAnim (5);
		int select = Random.Range (0, 2);
		if (select == 0)
		{
			Invoke ("Select_RandomPunch", 1f);
		}
		else
		{
			// The state is set before the trigger because SetTrigger_AIAnim uses the state's name
			// as the trigger name.
			m_AIState = e_AIState.AI_LowKickRound_R1;
			SetTrigger_AIAnim ();
			Invoke ("Set_Idle", 1.25f);
		}
	}

	/// <summary>
	/// Resets AnimCount on the current enemy, which is not necessarily the handler that scheduled
	/// this call.
	/// </summary>
	void Set_Idle ()
	{
		AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetInt_AIAnim (0);
	}

	void NormalChar_Animations ()
	{
		// A Punch or Kick default is played once and then cleared; with None the attack is picked
		// at random.
		if (AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_DefaultState == e_DefaultState.Punch)
		{
			Select_RandomPunch ();
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_DefaultState = e_DefaultState.None;
		}
		else if (AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_DefaultState == e_DefaultState.Kick)
		{
			Select_RandomKick ();
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_DefaultState = e_DefaultState.None;
		}
		else if (m_AIState != e_AIState.AI_Hit_HighLeft_Med ||
		         m_AIState != e_AIState.AI_Hit_HighRight_Med ||
		         m_AIState != e_AIState.AI_Hit_HighLeft_Weak ||
		         m_AIState != e_AIState.AI_Hit_HighRight_Weak)
		{
			Select_RandomAnimation ();
		}
	}

	void Select_RandomPunch ()
	{
		int select = Random.Range (0, 2);
		if (select == 0)
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Punch_L1;
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetTrigger_AIAnim ();
		}
		else
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Punch_R1;
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetTrigger_AIAnim ();
		}
		// Bosses reach a punch from the crouch, so AnimCount is returned to 0 to leave it.
		if (mb_BossChar)
		{
			Set_Idle ();
		}
	}

	void Select_RandomKick ()
	{
		int select = Random.Range (0, 2);
		if (select == 0)
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Kick_HighL1;
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetTrigger_AIAnim ();
		}
		else
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Kick_HighR1;
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetTrigger_AIAnim ();
		}
	}

	void Select_RandomAnimation ()
	{
		int select = Random.Range (0, 2);
		if (select == 0)
		{
			Select_RandomPunch ();
		}
		else
		{
			Select_RandomKick ();
		}
	}
	
	void Update ()
	{
		// Runs only during GamePlay and turns a living enemy to face the player every frame before
		// any movement.
		if (GameManager.myScript.m_GameState == GameManager.e_GameState.GamePlay)
		{
			if (m_AIState != e_AIState.AI_Dead)
			{
				transform.LookAt (mg_Player.transform);
			}
			if (GameManager.myScript.GameMode == GameManager.GameModes.Survival ||
				GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack)
			{
				if (m_AIState != e_AIState.AI_Dead)
					EnemyFunctionality ();
			}
			else if (GameManager.myScript.GameMode == GameManager.GameModes.Story || 
				GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
			{
				// Selected_Level counts from 1, so level 3 reads mg_Levels[2].
				if (Level_Manager.myScript.mg_Levels [PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info> ().m_LevelType == Level_Info.e_LevelType.One_By_One && 
				    m_AIState != e_AIState.AI_Dead)
				{
					EnemyFunctionality ();
				}
				else if (InstatiateAI.Instance.AttackingAI.Count != 0)
				{
					// At_A_Time levels let only the handler whose object is the first attacking
					// enemy act, and that enemy becomes the generator's current enemy.
					if (gameObject == InstatiateAI.Instance.AttackingAI[0].gameObject && 
					    Level_Info.myScript.m_LevelType == Level_Info.e_LevelType.At_A_Time)
					{
						AIChar_Generator.myScript.mg_CurrentAIChar = InstatiateAI.Instance.AttackingAI [0];
						RDist = Vector3.Distance (InstatiateAI.Instance.AttackingAI [0].transform.position, AIChar_Generator.myScript.AI_FightPosR.transform.position);
						LDist = Vector3.Distance (InstatiateAI.Instance.AttackingAI [0].transform.position, AIChar_Generator.myScript.AI_FightPosL.transform.position);
						// Picks the nearer fight point: right distance 4 and left 2 selects left;
						// a tie selects right.
						if (RDist > LDist)
						{
							InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().AI_FightPos = AIChar_Generator.myScript.AI_FightPosL;
						}
						else
						{
							InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().AI_FightPos = AIChar_Generator.myScript.AI_FightPosR;
						}
						if (Vector3.Distance (InstatiateAI.Instance.AttackingAI [0].transform.position, InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().AI_FightPos.transform.position) != 0 && 
						    m_AIState != e_AIState.AI_Dead)
						{
							CancelInvoke ();
							InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Walk;
							InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().SetInt_AIAnim (10);
							InstatiateAI.Instance.AttackingAI [0].transform.position = Vector3.MoveTowards (InstatiateAI.Instance.AttackingAI [0].transform.position, InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().AI_FightPos.transform.position, mf_WalkSpeed * Time.deltaTime);

							if (InstatiateAI.Instance.AttackingAI [0].transform.position == InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().AI_FightPos.transform.position)
							{
								InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Idle;
								InstatiateAI.Instance.AttackingAI [0].GetComponent<AIChar_Handler> ().SetInt_AIAnim (0);
								CancelInvoke ("MoveTo_Pos");
								CancelInvoke ("AI_MovetoAttack");
								CancelInvoke ();
								// Arrival with a pending StartFight starts attacks 0.1 s later,
								// clears the flag so this happens once, and sends the other
								// enemies to their wait positions.
								if (StartFight)
								{
									StopCoroutine ("Start_Fight");
									StartCoroutine (Start_Fight (0.1f));
									StartFight = false;
									InstatiateAI.Instance.GoToWaitPos ();
								}
							}
						}
						else if (StartFight && m_AIState != e_AIState.AI_Dead)
						{
							// Already at the fight point (after a resume): the attack loop starts again here.
							StartCoroutine (Start_Fight (0.1f));
							StartFight = false;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same approach-and-start logic as the At_A_Time branch, but applied to the generator's
	/// current enemy, which every handler calling this moves and may start.
	/// </summary>
	void EnemyFunctionality ()
	{
		RDist = Vector3.Distance (AIChar_Generator.myScript.mg_CurrentAIChar.transform.position, AIChar_Generator.myScript.AI_FightPosR.transform.position);
		LDist = Vector3.Distance (AIChar_Generator.myScript.mg_CurrentAIChar.transform.position, AIChar_Generator.myScript.AI_FightPosL.transform.position);
		if (RDist > LDist)
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().AI_FightPos = AIChar_Generator.myScript.AI_FightPosL;
		}
		else
		{
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().AI_FightPos = AIChar_Generator.myScript.AI_FightPosR;
		}
		
		if (Vector3.Distance (AIChar_Generator.myScript.mg_CurrentAIChar.transform.position, 
		                      AIChar_Generator.myScript.mg_CurrentAIChar.
		                      GetComponent<AIChar_Handler> ().AI_FightPos.transform.position) != 0)
		{
			StopCoroutine ("Start_Fight");
			// While a hit reaction or death is playing the enemy is not walked, so the reaction is
			// not dragged along.
			if (m_AIState != e_AIState.AI_Hit_HighLeft_Med &&
			    m_AIState != e_AIState.AI_Hit_HighRight_Med &&
			    m_AIState != e_AIState.AI_Hit_HighLeft_Weak &&
			    m_AIState != e_AIState.AI_Hit_HighRight_Weak &&
			    m_AIState != e_AIState.AI_Hit_SuperPunch &&
			    m_AIState != e_AIState.AI_Dead)
			{
				AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Walk;
				AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetInt_AIAnim (10);
				AIChar_Generator.myScript.mg_CurrentAIChar.transform.position = Vector3.MoveTowards (AIChar_Generator.myScript.mg_CurrentAIChar.transform.position, AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().AI_FightPos.transform.position, mf_WalkSpeed * Time.deltaTime);
			}

			if (AIChar_Generator.myScript.mg_CurrentAIChar.transform.position == 
			    AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().AI_FightPos.transform.position && 
			    m_AIState != e_AIState.AI_Dead)
			{
				AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState = e_AIState.AI_Idle;
				AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().SetInt_AIAnim (0);
				CancelInvoke ("AI_MovetoAttack");
				if (StartFight)
				{
					StopCoroutine ("Start_Fight");
					StartCoroutine (Start_Fight (0.1f));
					StartFight = false;
				}
			}
		}
		else if (StartFight && m_AIState != e_AIState.AI_Dead)
		{
			// Already at the fight point (after a resume): the attack loop starts again here.
			StartCoroutine (Start_Fight (0.1f));
			StartFight = false;
		}
	}

	public void SetTrigger_AIAnim ()
	{
		if (AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().m_AIState != e_AIState.AI_Dead)
		{
			// The trigger is this handler's state as text, so AI_Punch_L1 fires trigger
			// "AI_Punch_L1", sent to the current enemy's Animator and skipped once that enemy is
			// dead.
			AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().AI_Animator.SetTrigger (m_AIState.ToString ());
		}
	}
	
	public void SetInt_AIAnim (int _animCount)
	{
		if (AI_Animator)
		{
			// AnimCount values used here: 0 idle, 5 crouch, 10 walk, 100 to 107 death; the null
			// check skips calls made before Start fetched the Animator.
			AI_Animator.SetInteger ("AnimCount", _animCount);
		}
	}

	public void Change_To_Idle ()
	{
		m_AIState = e_AIState.AI_Idle;
	}
	
	/// <summary>
	/// Invoked 2 s after a super punch so the knockback stops moving the body.
	/// </summary>
	void Stop_Root ()
	{
		AI_Animator.applyRootMotion = false;
	}

	/// <summary>
	/// _animval picks the reaction: 2 to 5 set the four hit states, 6 is a super punch with 2 s of
	/// root motion, 1 and 7 keep the state but turn on root motion, and 1 also disables this
	/// component so Update stops; any other value does nothing.
	/// </summary>
	public void Call_Hurt (int _animval, int _hurtVal)
	{
		switch (_animval)
		{
		case 1:
			AI_Animator.applyRootMotion = true;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (6);
			enabled = false;
			break;
		case 2:
			m_AIState = e_AIState.AI_Hit_HighLeft_Med;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (2);
			break;
		case 3:
			m_AIState = e_AIState.AI_Hit_HighRight_Med;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (3);
			break;
		case 4:
			m_AIState = e_AIState.AI_Hit_HighLeft_Weak;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (4);
			break;
		case 5:
			m_AIState = e_AIState.AI_Hit_HighRight_Weak;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (5);
			break;
		case 6:
			m_AIState = e_AIState.AI_Hit_SuperPunch;
			AI_Animator.applyRootMotion = true;
			Invoke ("Stop_Root", 2f);
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (6);
			break;
		case 7:
			AI_Animator.applyRootMotion = true;
			Check_AI_Health (_hurtVal);
			Check_DeadAnim (7);
			break;
		}
	}

	/// <summary>
	/// Example: health 25 hit for 20 drops to 5, which is 10 or less, so health becomes 0 and the
	/// enemy dies; hit for 10 instead leaves 15 and only the hit trigger fires.
	/// </summary>
	public void Check_AI_Health (float _val)
	{
		mf_Health -= _val;
		if (mf_Health <= 10f)
		{
			mf_Health = 0f;
			// The Dead check makes repeated lethal hits count one kill only.
			if (m_AIState != e_AIState.AI_Dead)
			{
				StopAllCoroutines ();
				CancelInvoke ("Select_RandomPunch");
				CancelInvoke ("Set_Idle");
				Debug.Log ("---- AI Dead");
				m_AIState = e_AIState.AI_Dead;
				if (GetComponent<Rigidbody> ())
				{
					Destroy (GetComponent<Rigidbody> ());
				}
				GameManager.myScript.iKilledCount++;
				Level_Manager.myScript.UpdateKillCount ();
				StopCoroutine ("Start_Fight");
				if (GameManager.myScript.GameMode == GameManager.GameModes.Story ||
				    GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
				{
					if (Level_Info.myScript.m_LevelType == Level_Info.e_LevelType.One_By_One)
					{
						AIChar_Generator.myScript.Instantiate_AIChar ();
						Invoke ("Disable_Char", 2f);
					}
					else if (Level_Info.myScript.m_LevelType == Level_Info.e_LevelType.At_A_Time)
					{
						// In At_A_Time levels the attacking list is cleared now, AfterDelay runs
						// at 2 s and the object is hidden at 2.1 s, so AfterDelay runs first.
						InstatiateAI.Instance.GoToWaitPos ();
						Invoke ("AfterDelay", 2f);
						Invoke ("Disable_Char", 2.1f);
						InstatiateAI.Instance.AttackingAI.Clear ();
					}
				}
				else if (GameManager.myScript.GameMode == GameManager.GameModes.Survival || 
				         GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack)
				{
					SurvivalMode_Handler.myScript.Instantiate_AI ();
					Invoke ("Disable_Char", 2f);
				}
			}
		}
		else
		{
			SetTrigger_AIAnim ();
		}
	}

	void Disable_Char ()
	{
		gameObject.SetActive (false);
	}

	public void AfterDelay ()
	{
		Deathcount++;
		// Completes the level when the kill count equals the level's mi_TotalAIChar and it has not
		// already completed or failed: with 5 enemies, the fifth kill completes it; the tutorial
		// shows its tween after 1.5 s, other modes call Call_LC.
		if (GameManager.myScript.iKilledCount == 
		    Level_Manager.myScript.mg_Levels [PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info> ().mi_TotalAIChar && 
		    GameManager.myScript.m_GameState != GameManager.e_GameState.LevelComplete && 
		    GameManager.myScript.m_GameState != GameManager.e_GameState.LevelFail)
		{
			GameManager.myScript.m_GameState = GameManager.e_GameState.LevelComplete;
			if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
			{
				Tween_Tutorial.myScript.Invoke ("Tween_In", 1.5f);
			}
			else
			{
				GameManager.myScript.Call_LC ();
			}
		}
		
		Debug.Log ("Deathcount" + Deathcount);

		// On boss levels the same kill total also spawns the boss.
		if (GameManager.myScript.iKilledCount == 
		    Level_Manager.myScript.mg_Levels [PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info> ().mi_TotalAIChar && 
		    Level_Manager.myScript.mg_Levels [PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info> ().mb_BossLevel)
		{
			AIChar_Generator.myScript.BossGenerate ();
		}

		// Sends the next attacker in, whether or not the level just ended.
		InstatiateAI.Instance.Attack ();
	}

	private void Check_DeadAnim (int _deadval)
	{
		// Maps _deadval 0 to 7 to AnimCount 100 to 107, only once health is 0 or less; because
		// Check_AI_Health clamps at 10, health here is either 0 or above 10.
		if (mf_Health <= 0)
		{
			switch (_deadval)
			{
			case 0:
				SetInt_AIAnim (100);
				break;
			case 1:
				SetInt_AIAnim (101);
				break;
			case 2:
				SetInt_AIAnim (102);
				break;
			case 3:
				SetInt_AIAnim (103);
				break;
			case 4:
				SetInt_AIAnim (104);
				break;
			case 5:
				SetInt_AIAnim (105);
				break;
			case 6:
				SetInt_AIAnim (106);
				break;
			case 7:
				SetInt_AIAnim (107);
				break;
			}
		}
	}
}
