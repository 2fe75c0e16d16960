/*
 * Plays a countdown on Awake: scales a background in, shows Text_Count entries 0 to 3 for 1.5 s
 * each, then starts the round by enabling swipes, setting GamePlay, flagging the current enemy to
 * fight and starting any timer, and hides itself a second later.
 */
using UnityEngine;
using System.Collections;

public class Counting : MonoBehaviour
{
	public static Counting myScript;

	public UnityEngine.UI.Text[] Text_Count;
	public GameObject BG;

	void Awake ()
	{
		myScript = this;
		StartCoroutine (Animate ());
	}

	IEnumerator Animate ()
	{
		yield return new WaitForSeconds (0f);
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		Text_Count [0].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [0].gameObject.SetActive (false);
		Text_Count [1].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [1].gameObject.SetActive (false);
		Text_Count [2].gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Text_Count [2].gameObject.SetActive (false);
		Text_Count [3].gameObject.SetActive (true);

		// The 1 s delay starts the shrink while the last entry shows, finishing at 1.45 s, just
		// before that entry is hidden.
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.45f, "delay", 1f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (1.5f);
		Text_Count [3].gameObject.SetActive (false);
		Swipe_Controller.myScript.Is_Swipe = true;
		GameManager.myScript.m_GameState = GameManager.e_GameState.GamePlay;
		// AIChar_Handler consumes this flag once the enemy stands on its fight point.
		AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler> ().StartFight = true;
		if (TimerScript.myScript != null)
		{
			TimerScript.myScript.TimerCanRun = true;
		}
		UtilityRS.myScript.SetActiveWithDelay (gameObject, false, 1f);
	}
}
