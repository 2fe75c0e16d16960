/*
 * Loops the Animator float "IdleBlend" between 0 and 1 with an iTween value tween that calls
 * UpdateValue on every tween update.
 */
using UnityEngine;

public class IdleBlend : MonoBehaviour
{
	public static IdleBlend myScript; 
    // Use this for initialization
    void Awake()
    {
		myScript = this;
    }

    void Start()
    {
		// With pingPong, the value goes from 0 to 1 in 30 seconds and then back again.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 30.0f, "islocal", true, "looptype", iTween.LoopType.pingPong, "delay", 0, "onupdate", "UpdateValue", "easetype", iTween.EaseType.linear));

    }

	public void UpdateValue(float _value)
	{
		
		this.gameObject.GetComponent<Animator> ().SetFloat ("IdleBlend", _value);
	}
}
