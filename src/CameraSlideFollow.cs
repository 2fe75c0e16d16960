/*
 * Slides a camera pivot toward a target's local z each frame, rotates the camera to a given local
 * angle and back, and offers an angle clamp that handles arcs wrapping past 0.
 */
using UnityEngine;
using System.Collections;

public class CameraSlideFollow : MonoBehaviour
{
	public static CameraSlideFollow myScript;
	public GameObject Pivot;
	public GameObject MyCamera;
	public GameObject TargetObj;
	Vector3 _lookat;

	void Awake ()
	{
		myScript = this;
	}
	
	void Start ()
	{
	
	}
	
	void LateUpdate ()
	{
		if (TargetObj != null)
		{
			// Only z follows; with t of Time.deltaTime times 10, at 60 fps about a sixth of the
			// gap closes per frame.
			Pivot.transform.localPosition = Vector3.Lerp(Pivot.transform.localPosition,
			                                             new Vector3(Pivot.transform.localPosition.x,
			            Pivot.transform.localPosition.y,TargetObj.transform.localPosition.z),Time.deltaTime * 10f);
		}
	}

	/// <summary>
	/// Must be run with StartCoroutine; _delay counts from the start of the first 0.5 s rotation,
	/// then the camera rotates back to zero.
	/// </summary>
	public IEnumerator Set_CamAng (Vector3 _value, float _delay)
	{
		yield return new WaitForSeconds (0f);
		_lookat = _value;
		iTween.RotateTo (MyCamera.gameObject, iTween.Hash ("x", _lookat.x, "y", _lookat.y, "z", _lookat.z, "time", 0.5, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds (_delay);
		_lookat = Vector3.zero;
		iTween.RotateTo (MyCamera.gameObject, iTween.Hash ("x", _lookat.x, "y", _lookat.y, "z", _lookat.z, "time", 0.5, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
	}

	public void ShakeCam ()
	{
	}

	/// <summary>
	/// Wraps all angles into 0 to 360 and clamps to the arc from min to max; with min 350 and max
	/// 10, angle 20 passes the min test but fails the max test and returns 10, while 5 is kept.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		angle = Mathf.Repeat (angle, 360);
		min = Mathf.Repeat (min, 360);
		max = Mathf.Repeat (max, 360);
		bool inverse = false;
		var tmin = min;
		var tangle = angle;
		if (min > 180)
		{
			inverse = !inverse;
			tmin -= 180;
		}
		if (angle > 180)
		{
			inverse = !inverse;
			tangle -= 180;
		}
		var result = !inverse ? tangle > tmin : tangle < tmin;
		if (!result)
			angle = min;
		
		inverse = false;
		tangle = angle;
		var tmax = max;
		if (angle > 180)
		{
			inverse = !inverse;
			tangle -= 180;
		}
		if (max > 180)
		{
			inverse = !inverse;
			tmax -= 180;
		}
		
		result = !inverse ? tangle < tmax : tangle > tmax;
		if (!result)
			angle = max;
		return angle;
	}
}
