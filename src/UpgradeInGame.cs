/*
 * Applies the saved suit choices to the two in-game characters when play starts. Each selection
 * pref holds a 1-based material number, with 0 meaning nothing chosen, so Start swaps a renderer's
 * material only for nonzero values.
 */
using UnityEngine;

public class UpgradeInGame : MonoBehaviour {
	public GameObject[] Player_Male;
	public GameObject[] Player_Female;
	public GameObject[] Player_Male2;
	[Header ("SUPERMAN SUITE : ")]
	public Material[] SuperManMaterials;
	public GameObject mg_SuperMan;
	[Header ("SPIDERMAN SUITE : ")]
	public Material[] SpiderManMaterials;
	public GameObject mg_SpiderMan;

	public static UpgradeInGame myScript;
	void Awake () {
		myScript = this;
	}
	public void Start () {
	
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM_Sel) != 0) {
			Set_SelectedJackets ();
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM2_Sel) != 0) {
			Set_SelectedJackets2 ();
		}
	}
	public void Set_SelectedJackets ()
	{
		// The stored value is 1-based, so a saved 3 picks SuperManMaterials[2]. Start skips a
		// stored 0, which would give index -1 here.
		int val = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM_Sel) - 1;
		mg_SuperMan.GetComponent<SkinnedMeshRenderer> ().material = SuperManMaterials [val];
	}
	public void Set_SelectedJackets2 ()
	{
		int val = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM2_Sel) - 1;
		mg_SpiderMan.GetComponent<SkinnedMeshRenderer> ().material = SpiderManMaterials [val];
	}

}
