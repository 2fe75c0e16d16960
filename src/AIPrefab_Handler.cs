/*
 * Holds inspector-assigned enemy, tutorial and boss prefab arrays, reachable through the static
 * myScript.
 */
using UnityEngine;

public class AIPrefab_Handler : MonoBehaviour
{
	public static AIPrefab_Handler myScript;

	public GameObject[] mg_AIPrefabs;
	public GameObject[] mg_TutoChar;

	public GameObject[] mg_BossPrafabs;

	void Awake ()
	{
		myScript = this;
	}
}
