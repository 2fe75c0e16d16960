/*
 * Runs the level-select screen. CreatLevels spawns one LevelDetails button per level, Check_Locks
 * refreshes every button in LevelsObjs, and the next and previous buttons page the grid across six
 * pages by sliding LevelSet. Choosing a level or mode opens one character's upgrade screen through
 * the Tween_Upgrade scripts and UpgradeManager. UnlckAllLevels saves 30 unlocked levels and
 * refreshes the store and lock displays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class LevelSelManager : MonoBehaviour 
{
	public static LevelSelManager myScript;
	public int TotalLevels;
	public GameObject LevelSet,LevelObj,Btn_NextLS,Btn_PrevLS;
	public Sprite LevelLock;
	public GameObject [] LevelsObjs;
	public int LevelSetCount;

	void Awake()
	{
		myScript = this;
	}
	// Use this for initialization
	public void CreatLevels () 
	{
		for (int j = 0; j < TotalLevels; j++) 
		{
			GameObject obj = Instantiate (LevelObj,LevelSet.transform) as GameObject;
			// Numbering starts at 1, which LevelDetails relies on when it reads stars at index
			// LevelNo-1.
			obj.GetComponent<LevelDetails> ().LevelNo = j + 1;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.transform.name = "Level " + (j+1);
		}
	}

	public void Check_Locks()
	{
		// Walks LevelsObjs, not the objects made by CreatLevels, so that array must list the level
		// buttons.
		for (int i = 0; i < LevelsObjs.Length; i++) 
		{
			myScript.LevelsObjs [i].gameObject.GetComponent<LevelDetails> ().SetDetails ();
		}
	}

	public void BtnAct_Next()
	{
		// Pages run from 1 to 6.
		if (LevelSetCount < 6) {
			LevelSetCount = LevelSetCount + 1;
			Check_LevelSet ();
		}
	}

	public void BtnAct_Prev()
	{
		if (LevelSetCount > 1) {
			LevelSetCount = LevelSetCount - 1;
			Check_LevelSet ();
		}
	}

	public void Check_LevelSet()
	{
		if (LevelSetCount >= 6) {
			LevelSetCount = 6;
			// The arrow is only made transparent, so the page bounds in BtnAct_Next and
			// BtnAct_Prev are what stop paging.
			Btn_NextLS.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		} else if (LevelSetCount < 6) {
			Btn_NextLS.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			iTween.ShakePosition(Btn_NextLS.gameObject,iTween.Hash("x",0.5f,"time",0.5f,"looptype",iTween.LoopType.loop));

		}

		if (LevelSetCount <= 1) {
			Btn_PrevLS.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		} else if (LevelSetCount > 1) {
			Btn_PrevLS.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			iTween.ShakePosition(Btn_PrevLS.gameObject,iTween.Hash("x",0.5f,"time",0.5f,"looptype",iTween.LoopType.loop));

		}
		float x;
		if (LevelSetCount != 1) {
			// Each page is 995 units wide: for example, page 3 gives x = -1990.
			x = -995 * (LevelSetCount - 1);
		} else {
			x = 0;
		}
		iTween.MoveTo (LevelSet.gameObject, iTween.Hash ("x", x, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
	}
		

	public void BtnAct_Level()
	{
		Tween_SelectLevel.myScript.Tween_Out ();
		// The selected level number decides which character's screen opens. A level in neither
		// list opens nothing, although the selection screen has already tweened out.
		if (MyGamePrefs.Male2Levels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {
			Tween_UpgradeM2.myScript.Tween_In ("Level");
			UpgradeManager.myScript.Players [1].gameObject.SetActive (false);
			UpgradeManager.myScript.Players [0].gameObject.SetActive (true);
			UpgradeManager.myScript.Check_SelectionBtns (false);
		} else if (MyGamePrefs.Male1Levels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {
			Tween_UpgradeM.myScript.Tween_In ("Level");
			UpgradeManager.myScript.Players [0].gameObject.SetActive (false);
			UpgradeManager.myScript.Players [1].gameObject.SetActive (true);
			UpgradeManager.myScript.Check_SelectionBtns (false);
		}
	}


	public void BtnAct_SurvivalMode()
	{
		// A selected player of 1 shows Players[0] and default 1, and any other value shows
		// Players[1] and default 2.
		if (PlayerPrefs.GetInt (MyGamePrefs.SelectedPlayer) == 1) {
			Tween_UpgradeM2.myScript.Tween_In ("Other");
			UpgradeManager.myScript.Players [1].gameObject.SetActive (false);
			UpgradeManager.myScript.Players [0].gameObject.SetActive (true);
			UpgradeManager.myScript.Check_SelectionBtns (true);
			UpgradeManager.myScript.Set_DefaultSel (1);
		} else {
			Tween_UpgradeM.myScript.Tween_In ("Other");
			UpgradeManager.myScript.Players [1].gameObject.SetActive (true);
			UpgradeManager.myScript.Players [0].gameObject.SetActive (false);
			UpgradeManager.myScript.Check_SelectionBtns (true);
			UpgradeManager.myScript.Set_DefaultSel (2);
		}
	}
		

	public void BtnAct_TimerAttackMode()
	{
		Tween_UpgradeM.myScript.Tween_In ("Other");
		UpgradeManager.myScript.Players [1].gameObject.SetActive (true);
		UpgradeManager.myScript.Players [0].gameObject.SetActive (false);
		UpgradeManager.myScript.Check_SelectionBtns (false);
    }
		

	public void UnlckAllLevels()
	{
		// 30 matches the threshold InAppChecker uses to grey out the level purchase.
		PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels,30);
		InAppChecker.myScript.Check_AllInApps ();
		Check_Locks ();
	}
}
