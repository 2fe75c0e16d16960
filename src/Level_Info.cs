/*
 * Holds one level's settings: how enemies appear, their count, the time and power, and boss data.
 * StartLevel spawns enemies through AIChar_Generator, one by one or all waiting at once, and then
 * sets the boss index from the selected level.
 */
using UnityEngine;

public class Level_Info : MonoBehaviour
{
	public enum e_LevelType
	{
		One_By_One,
		At_A_Time
	}

	public e_LevelType m_LevelType;
	public bool mb_BossLevel;

	[HideInInspector]
	public int mi_BossIndex;

	public static Level_Info myScript;
	public int mi_TotalAIChar;
	public float mf_LevelTime;

	[Header ("AI_Power of this Level")]
	public int mi_AIPower;
	// Use this for initialization
	void Awake ()
	{
		myScript=this;
	}

	public void StartLevel()
	{
		if (m_LevelType == e_LevelType.One_By_One) {
			AIChar_Generator.myScript.Instantiate_AIChar ();
		} else if (m_LevelType == e_LevelType.At_A_Time) {
			AIChar_Generator.myScript.InstantiateWaiting_AIChar ();
			AIChar_Generator.myScript.AfterAIDeath_Formation ();
		}
		Check_BossChar ();
	}

	void Check_BossChar()
	{
		// Only levels 10, 20 and 30 set an index (0, 1 and 2), and every other level keeps the
		// current value.
		if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) == 10){
			mi_BossIndex = 0;
		}else if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) == 20){
			mi_BossIndex = 1;
		}else if (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) == 30){
			mi_BossIndex = 2;
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
