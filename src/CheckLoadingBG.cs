/*
 * Activates one of three loading backgrounds: index 1 or 0 when the selected level is in one of
 * two MyGamePrefs level lists, checked in that order, else index 2.
 */
using UnityEngine;
using System.Linq;

public class CheckLoadingBG : MonoBehaviour
{
	public static CheckLoadingBG myScript;

	public GameObject[] LoadingBG;

	void Awake ()
	{
		myScript = this;
		if (MyGamePrefs.LaraLevels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level)))
		{
			LoadingBG [1].gameObject.SetActive (true);
		}
		else if (MyGamePrefs.Male1Levels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level)))
		{
			LoadingBG [0].gameObject.SetActive (true);
		}
		else
		{
			LoadingBG [2].gameObject.SetActive (true);
		}
	}
}
