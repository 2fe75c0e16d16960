using System;
using UnityEngine;
using UnityEngine.UI;

public class AIChar_Generator : MonoBehaviour
{
	private void Awake()
	{
		AIChar_Generator.myScript = this;
	}

	private void Start()
	{
	}

	public void Set_AIPos()
	{
		this.mg_Player = PlayArea_Controller.myScript.MyPlayer;
		this.AI_FightPosR = this.mg_Player.transform.GetChild(2).gameObject;
		this.AI_FightPosL = this.mg_Player.transform.GetChild(3).gameObject;
		this._iInsAICount = 0;
	}

	public void AfterAIDeath_Formation()
	{
		InstatiateAI.Instance.Invoke("GoToWaitPos", 0.1f);
		InstatiateAI.Instance.Invoke("Attack", 0.5f);
	}

	public void Instantiate_AIChar()
	{
		this.Check_InsPosition();
		if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
		{
			if (this._iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_TotalAIChar)
			{
				this._iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_TutoChar.Length);
				this._iInsAICount++;
				this.mg_CurrentAIChar = UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_TutoChar[this._iRandomval].gameObject, this.mg_InsPos.transform.position, Quaternion.identity);
			}
			else if (GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
			{
				Debug.Log("---- Add Extra Here");
				TutorialManager.myScript.Call_HealthBtnTut();
			}
		}
		if (GameManager.myScript.GameMode == GameManager.GameModes.Story)
		{
			if (this._iInsAICount < Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_TotalAIChar)
			{
				this._iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
				this._iInsAICount++;
				this.mg_CurrentAIChar = UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_AIPrefabs[this._iRandomval].gameObject, this.mg_InsPos.transform.position, Quaternion.identity);
			}
			else if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel)
			{
				Level_Info.myScript.mb_BossLevel = false;
				Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel = false;
				int num = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_BossIndex;
				this.mg_CurrentAIChar = UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_BossPrafabs[num].gameObject, this.mg_InsPos.transform.position, Quaternion.identity);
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
			this._iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
			int num2 = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_BossPrafabs.Length);
			this._iInsAICount++;
			if (this._iInsAICount == SurvivalMode_Handler.myScript.mi_BossCharIndex)
			{
				this._iInsAICount = 0;
				this.mg_CurrentAIChar = UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_BossPrafabs[num2].gameObject, this.mg_InsPos.transform.position, Quaternion.identity);
			}
			else
			{
				this.mg_CurrentAIChar = UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_AIPrefabs[this._iRandomval].gameObject, this.mg_InsPos.transform.position, Quaternion.identity);
			}
		}
		this.Check_CharRotation();
	}

	public void BossGenerate()
	{
		this.Check_InsPosition();
		if (Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel)
		{
			Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mb_BossLevel = false;
			int num = Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().mi_BossIndex;
			InstatiateAI.Instance.AttackingAI.Add(UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_BossPrafabs[num].gameObject, this.mg_InsPos.transform.position, Quaternion.identity));
		}
	}

	private void Check_InsPosition()
	{
		if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 1 && GameManager.myScript.GameMode == GameManager.GameModes.Story)
		{
			this.mg_InsPos = GameManager.myScript.mg_RightPos;
			return;
		}
		if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 1 && GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)
		{
			if (this.temppos == 0)
			{
				this.mg_InsPos = GameManager.myScript.mg_RightPos;
				this.temppos = 1;
				return;
			}
			this.mg_InsPos = GameManager.myScript.mg_LeftPos;
			return;
		}
		else
		{
			if (UnityEngine.Random.Range(0, 10) % 2 == 0)
			{
				this.mg_InsPos = GameManager.myScript.mg_LeftPos;
				this.mb_LeftAI = true;
				this.mb_RightAI = false;
				return;
			}
			this.mg_InsPos = GameManager.myScript.mg_RightPos;
			this.mb_RightAI = true;
			this.mb_LeftAI = false;
			return;
		}
	}

	private void Check_CharRotation()
	{
		if (this.mb_RightAI)
		{
			this.mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			this.mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = this.AI_FightPosR;
			return;
		}
		if (this.mb_LeftAI)
		{
			this.mg_CurrentAIChar.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			this.mg_CurrentAIChar.GetComponent<AIChar_Handler>().AI_FightPos = this.AI_FightPosL;
		}
	}

	public void InstantiateWaiting_AIChar()
	{
		for (int i = 0; i < Level_Info.myScript.mi_TotalAIChar; i++)
		{
			this._iRandomval = UnityEngine.Random.Range(0, AIPrefab_Handler.myScript.mg_AIPrefabs.Length);
			if (UnityEngine.Random.Range(0, 10) % 2 == 0)
			{
				this.mg_InsPos = GameManager.myScript.mg_LeftPos;
				this.mb_LeftAI = true;
				this.mb_RightAI = false;
			}
			else
			{
				this.mg_InsPos = GameManager.myScript.mg_RightPos;
				this.mb_RightAI = true;
				this.mb_LeftAI = false;
			}
			this._iInsAICount++;
			if (this.mb_RightAI)
			{
				InstatiateAI.Instance.RIGHTAI.Add(UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_AIPrefabs[this._iRandomval].gameObject, InstatiateAI.Instance.R_AI.transform.position, Quaternion.identity));
				InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = this.AI_FightPosR;
				InstatiateAI.Instance.RIGHTAI[InstatiateAI.Instance.RIGHTAI.Count - 1].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			}
			else if (this.mb_LeftAI)
			{
				InstatiateAI.Instance.LEFTAI.Add(UnityEngine.Object.Instantiate<GameObject>(AIPrefab_Handler.myScript.mg_AIPrefabs[this._iRandomval].gameObject, InstatiateAI.Instance.L_AI.transform.position, Quaternion.identity));
				InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].GetComponent<AIChar_Handler>().AI_FightPos = this.AI_FightPosL;
				InstatiateAI.Instance.LEFTAI[InstatiateAI.Instance.LEFTAI.Count - 1].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
		}
	}

	private void Assign_Health()
	{
		this.im_HealthBar.fillAmount = this.mg_CurrentAIChar.GetComponent<AIChar_Handler>().mf_Health;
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

	private int temppos;
}
