/*
 * While time is not paused and the first mouse button is held, puts the trail at the pointer's
 * world x and y, with local z fixed at 1.
 */
using UnityEngine;

public class FingerTrail : MonoBehaviour 
{
	public static FingerTrail myScript;
	public Camera MyCam;
	public GameObject TrailR;

	void Awake ()
	{
		myScript = this;
	}

	void Update ()
	{
		if (Time.timeScale != 0f)
		{
			if (Input.GetMouseButton (0))
			{
				TrailR.transform.localPosition = new Vector3 (MyCam.ScreenToWorldPoint (Input.mousePosition).x, 
				                                              MyCam.ScreenToWorldPoint (Input.mousePosition).y,1);
			}
		}
	}
}
