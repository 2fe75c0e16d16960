/*
 * Only exposes the instance through the static myScript set in Awake, and its other methods are
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBarBoss : MonoBehaviour
{

	public static LifeBarBoss myScript;
	// Use this for initialization
	void Awake ()
	{
		myScript = this;
	}

	void OnEnable ()
	{
	}

	void Update () {
	
	}
}
