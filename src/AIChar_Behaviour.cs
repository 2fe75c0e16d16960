/*
 * Awake stores the most recently awakened instance in a static field, and Start and Update are
 * empty.
 */
using UnityEngine;

public class AIChar_Behaviour : MonoBehaviour {
	public static AIChar_Behaviour myScript;

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
