/*
 * Activates the single level object that matches the saved selected level and keeps the kill
 * counter text current. Awake defaults the selection to level 1, so the index computed in Start is
 * 0 on a first run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Manager : MonoBehaviour
{
	public static Level_Manager myScript;
	public bool Is_Test;
	public GameObject[] mg_Levels;

	public int mi_CurrentLevel;
	// Use this for initialization
	void Awake ()
	{
		myScript = this;

		if (!PlayerPrefs.HasKey (MyGamePrefs.Selected_Level)) {
			PlayerPrefs.SetInt (MyGamePrefs.Selected_Level, 1);
		}
	}

	void Start ()
	{
		mi_CurrentLevel = PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)- 1;
	}

	public void Enable_Level()
	{
		for (int i = 0; i < mg_Levels.Length; i++) 
		{
	      	mg_Levels [i].SetActive (false);
	    }

		// In test mode mi_CurrentLevel is used as it stands, without rereading the saved
		// selection.
		if (Is_Test) {
			mg_Levels [mi_CurrentLevel].SetActive (true);
	    }else{
			mi_CurrentLevel = PlayerPrefs.GetInt (MyGamePrefs.Selected_Level) - 1;
			for (int i = 0; i < mg_Levels.Length; i++) {
				mg_Levels [i].SetActive (false);
			}
			mg_Levels [mi_CurrentLevel].SetActive (true);
		}
	}
		
	public void UpdateKillCount()
	{
		if (GameManager.myScript != null) {
			if ((GameManager.myScript.GameMode == GameManager.GameModes.Story) || 
				(GameManager.myScript.GameMode == GameManager.GameModes.Tutorial)) {
				// Story and Tutorial show kills against the level's total, such as "3/10", and
				// other modes show the bare count.
				GameManager.myScript.Text_EnemyCount.text = "" + GameManager.myScript.iKilledCount + "/" + mg_Levels [mi_CurrentLevel].GetComponent<Level_Info> ().mi_TotalAIChar;
			} else {
				GameManager.myScript.Text_EnemyCount.text = "" + GameManager.myScript.iKilledCount;
			}
		}
	}
}
