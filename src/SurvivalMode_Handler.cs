/*
 * Keeps a static handle to this instance and forwards AI spawning to AIChar_Generator's current
 * instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SurvivalMode_Handler : MonoBehaviour {

	public static SurvivalMode_Handler myScript;

	public int mi_BossCharIndex = 0;

	// Use this for initialization
	void Awake()
	{
		myScript = this;
	}

	public void Instantiate_AI()
	{
		AIChar_Generator.myScript.Instantiate_AIChar();
	}
}
