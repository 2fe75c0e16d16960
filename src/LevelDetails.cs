/*
 * Fills one level button: it shows the number and up to three stars, read from this level's digit
 * in a saved string. It also dims the icon unless the level is unlocked. SetDetails runs a moment
 * after the button is enabled and again from LevelSelManager.Check_Locks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour
{
	public static LevelDetails myScript;
	public int LevelNo;
	public Text Text_LevelNo;
	public GameObject [] Stars;
	public GameObject LevelIcon;
	public static int spriteCount;
	public GameObject Btn_Skip;
	public GameObject LockIcon;
		

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void OnEnable ()
	{
		// The 0.01 s delay lets LevelSelManager.CreatLevels set LevelNo after Instantiate before
		// the details are read.
		Invoke ("SetDetails", 0.01f);
	}

	public void SetDetails()
	{
		if (LevelNo <= LevelSelManager.myScript.TotalLevels) 
		{
			// Static, so it is shared by all buttons and cycles 1, 2, 1, 2 across calls.
			if (spriteCount < 2) {
				spriteCount = spriteCount + 1;
			} else {
				spriteCount = 1;
			}

			char [] tempStr = PlayerPrefs.GetString (MyGamePrefs.LevelStars).ToCharArray ();

			for (int i = 0; i < 3; i++) {
				// Character LevelNo-1 of the saved string is this level's star count: for example,
				// '2' shows stars 0 and 1 and hides star 2.
				if (i < int.Parse (tempStr [LevelNo -1].ToString ())) {
					Stars [i].gameObject.SetActive (true);
				} else {
					Stars [i].gameObject.SetActive (false);
				}
			}

			Text_LevelNo.text = "Level " + LevelNo;

			LevelIcon.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 0.2f);

			if (LevelNo <= PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels)) {
				LevelIcon.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 1f);

				if (LockIcon != null) {
					LockIcon.gameObject.SetActive (false);
				}
				if (Btn_Skip != null) {
					Btn_Skip.gameObject.SetActive (false);
				}

			}
		}
	}

	public void BtnAct_Level()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= this.LevelNo) {
			PlayerPrefs.SetInt (MyGamePrefs.Selected_Level, this.LevelNo);
			LevelSelManager.myScript.BtnAct_Level ();
		}
	}
}
