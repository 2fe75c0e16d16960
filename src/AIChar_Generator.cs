/*
 * Spawns enemy AI characters around the player and turns them to face it. Awake stores the
 * instance in the static myScript. Set_AIPos must run before any spawn, since it reads the
 * player's fight anchors and resets the spawn counter. Instantiate_AIChar picks a side with
 * Check_InsPosition, chooses a prefab by game mode, then Check_CharRotation turns the new
 * character and gives it that side's anchor, using the mb_LeftAI/mb_RightAI flags as shared state.
 * InstantiateWaiting_AIChar fills the left and right queues in InstatiateAI, and BossGenerate adds
 * a level's boss to the attacking list once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AIChar_Generator : MonoBehaviour
{
	private void Awake()
	{
		myScript = this;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Children 2 and 3 of the player's transform are read as the right and left fight anchors, so
	/// the player's hierarchy must keep them at those indexes. Resetting _iInsAICount restarts the
	/// per-level spawn count.
	/// </summary>
	public void Set_AIPos()
	{
		mg_Player = PlayArea_Controller.myScript.MyPlayer;
		AI_FightPosR = mg_Player.transform.GetChild(2).gameObject;
		AI_FightPosL = mg_Player.transform.GetChild(3).gameObject;
		_iInsAICount = 0;
	}

	public void AfterAIDeath_Formation()
	{
		// Both calls are delayed Invokes by method name, so GoToWaitPos runs at 0.1 s, before
		// Attack at 0.5 s.
		InstatiateAI.Instance.Invoke("GoToWaitPos", 0.1f);
		InstatiateAI.Instance.Invoke("Attack", 0.5f);
	}

	/// <summary>
	/// Each call spawns at most one character. PlayerPrefs holds the selected level counting from
	/// 1, so one is subtracted before indexing mg_Levels.
	/// </summary>
	public void Instantiate_AIChar()
	{
		Check_InsPosition();
		if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
		{
			// In Tutorial, tutorial prefabs spawn until the level's mi_TotalAIChar count is
			// reached. After that, the health-button tutorial step is called instead of spawning.
			if (_iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_TotalAIChar)
			{
				_iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_TutoChar.Length);
				_iInsAICount++;
				mg_CurrentAIChar = UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_TutoChar[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
			}
			else if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
			{
				Debug.Log("---- Add Extra Here");
				TutorialManager.myScript.Call_HealthBtnTut();
			}
		}
		if (GameManager.myScript.GameMode == GameManager.GameModes.Story)
		{
			if (_iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_TotalAIChar)
			{
				_iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
				_iInsAICount++;
				mg_CurrentAIChar = UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
			}
			else if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel)
			{
				Level_Info.myScript.mb_BossLevel = false;
				Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel = false;
				int bossIndex = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_BossIndex;
				mg_CurrentAIChar = UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_BossPrafabs[bossIndex].gameObject, mg_InsPos.transform.position, Quaternion.identity);
				PlayArea_Controller.myScript.Panel_BossBar.SetActive(true);
			}
			else if (GameManager.myScript.m_GameState != GameManager.e_GameState.LevelComplete && GameManager.myScript.m_GameState != GameManager.e_GameState.LevelFail)
			{
				GameManager.myScript.m_GameState = GameManager.e_GameState.LevelComplete;
				if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
				{
					Tween_Tutorial.myScript.Invoke("Tween_In", 1.5f);
				}
				else
				{
					GameManager.myScript.Call_LC();
				}
			}
		}
		else if (GameManager.myScript.GameMode == GameManager.GameModes.Survival || GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack)
		{
			_iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
			int randomBossIndex = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_BossPrafabs.Length);
			_iInsAICount++;
			if (_iInsAICount == SurvivalMode_Handler.myScript.mi_BossCharIndex)
			{
				_iInsAICount = 0;
				mg_CurrentAIChar = UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_BossPrafabs[randomBossIndex].gameObject, mg_InsPos.transform.position, Quaternion.identity);
			}
			else
			{
				mg_CurrentAIChar = UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, mg_InsPos.transform.position, Quaternion.identity);
			}
		}
		Check_CharRotation();
	}

	public void BossGenerate()
	{
		Check_InsPosition();
		if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel)
		{
			Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel = false;
			int bossIndex = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_BossIndex;
			InstatiateAI.Instance.AttackingAI.Add(UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_BossPrafabs[bossIndex].gameObject, mg_InsPos.transform.position, Quaternion.identity));
		}
	}

	/// <summary>
	/// Story level 1 always spawns on the right. Tutorial level 1 uses the right on its first call
	/// and the left on every later call, tracked by temppos. Neither of these branches sets
	/// mb_LeftAI or mb_RightAI, so the rotation follows whichever side was last flagged. Every
	/// other case picks the left when Random.Range(0, 10) is even (0, 2, 4, 6 or 8, five of ten
	/// values), which gives even odds.
	/// </summary>
	private void Check_InsPosition()
	{
		if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 1 && GameManager.myScript.GameMode == GameManager.GameModes.Story)
		{
			mg_InsPos = GameManager.myScript.mg_RightPos;
			return;
		}
		if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 1 && GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
		{
			if (temppos == 0)
			{
				mg_InsPos = GameManager.myScript.mg_RightPos;
				temppos = 1;
				return;
			}
			mg_InsPos = GameManager.myScript.mg_LeftPos;
		}
		else
		{
			if (UnityEngine.Random.Range(0, 10) % 2 == 0)
			{
				mg_InsPos = GameManager.myScript.mg_LeftPos;
				mb_LeftAI = true;
				mb_RightAI = false;
				return;
			}
			mg_InsPos = GameManager.myScript.mg_RightPos;
			mb_RightAI = true;
			mb_LeftAI = false;
		}
	}

	private void Check_CharRotation()
	{
		if (mb_RightAI)
		{
			// A right-side character is turned 180° on Y to face back toward the player. A
			// left-side one keeps 0°.
			mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosR;
			return;
		}
		if (mb_LeftAI)
		{
			mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosL;
		}
	}

	/// <summary>
	/// Spawns the level's whole mi_TotalAIChar count at once, each on a random side. Characters go
	/// into RIGHTAI or LEFTAI at the queue points R_AI or L_AI, not at mg_InsPos. The entry just
	/// added, read at Count - 1, is the one given the anchor and rotation.
	/// </summary>
	public void InstantiateWaiting_AIChar()
	{
		for (int i = 0; i < Level_Info.myScript.mi_TotalAIChar; i++)
		{
			_iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
			if (UnityEngine.Random.Range(0, 10) % 2 == 0)
			{
				mg_InsPos = GameManager.myScript.mg_LeftPos;
				mb_LeftAI = true;
				mb_RightAI = false;
			}
			else
			{
				mg_InsPos = GameManager.myScript.mg_RightPos;
				mb_RightAI = true;
				mb_LeftAI = false;
			}
			_iInsAICount++;
			if (mb_RightAI)
			{
				InstatiateAI.Instance.RIGHTAI.Add(UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, InstatiateAI.Instance.R_AI.transform.position, Quaternion.identity));
				InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosR;
				InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			}
			else if (mb_LeftAI)
			{
				InstatiateAI.Instance.LEFTAI.Add(UnityEngine.Object.Instantiate(AIPrefab_Handler.myScript.mg_AIPrefabs[_iRandomval].gameObject, InstatiateAI.Instance.L_AI.transform.position, Quaternion.identity));
				InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = AI_FightPosL;
				InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
		}
	}

	private void Assign_Health()
	{
		// Image.fillAmount is clamped to 0–1, so mf_Health shows as a fraction of the bar.
		im_HealthBar.fillAmount = mg_CurrentAIChar.GetComponent<AIChar_Handler>().mf_Health;
	}

	public static AIChar_Generator myScript;

	private GameObject mg_InsPos;

	public GameObject mg_CurrentAIChar;

	public bool mb_LeftAI;

	public bool mb_RightAI;

	public GameObject AI_FightPosR;

	public GameObject AI_FightPosL;

	private int _iInsAICount;

	[HideInInspector]
	public GameObject mg_Player;

	public Image im_HealthBar;

	private int _iRandomval;

	/// <summary>
	/// Starts at 0 and becomes 1 after the first tutorial spawn, staying 1 for the life of this
	/// component.
	/// </summary>
	private int temppos;
}
