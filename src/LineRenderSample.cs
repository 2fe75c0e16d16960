using UnityEngine;

public class LineRenderSample : MonoBehaviour
{
	public static LineRenderSample myScript; 
	// Use this for initialization
	void Awake()
	{
		myScript = this; 
	}
}
