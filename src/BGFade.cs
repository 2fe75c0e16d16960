/*
 * Cycles a UI Image through its sprites by fading it out, swapping the sprite and fading it back
 * in, on a repeating timer. ChangeBG waits, then starts an iTween value tween from the Image's
 * current alpha to 0, and ChangeAlpha applies each tweened value. When that tween ends,
 * OnSpriteFadeComplete advances num, swaps the sprite, tweens alpha back to 1 and restarts
 * ChangeBG two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BGFade : MonoBehaviour
{
    public static BGFade _instance;
    public GameObject BG;
    public Sprite[] BGSpirites;
	int num;
	void Awake()
	{
		_instance = this;
	}
    public IEnumerator ChangeBG(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", BG.gameObject.GetComponent<Image>().color.a,
            "to", 0, "time", 1,
            "delay", 0,
            "easetype", iTween.EaseType.linear,
            "onupdate", "ChangeAlpha",
            "oncomplete", "OnSpriteFadeComplete",
            "oncompletetarget", gameObject));
    }
    void ChangeAlpha(float _val)
    {
        BG.gameObject.GetComponent<Image>().color = (new Color(BG.gameObject.GetComponent<Image>().color.r, BG.gameObject.GetComponent<Image>().color.g, BG.gameObject.GetComponent<Image>().color.b, _val));
    }

    void OnSpriteFadeComplete()
    {
        // num counts 0, 1, 2, 3 and then wraps to 0, so BGSpirites needs at least four sprites.
        // For example, num 2 becomes 3 and num 3 becomes 0.
        if (num < 3)
        {
            num++;
        }
        else
        {
            num = 0;
        }

        BG.gameObject.GetComponent<Image>().sprite = BGSpirites[num];

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", BG.gameObject.GetComponent<Image>().color.a,
            "to", 1, "time", 1,
            "delay", 0,
            "easetype", iTween.EaseType.linear,
            "onupdate", "ChangeAlpha",
            "oncompletetarget", gameObject));
        // The coroutine is started by its string name so that StopCoroutine("ChangeBG") in
        // Stop_Fade can match it. Stop_Fade only cancels the wait; a fade already handed to iTween
        // still runs.
        StartCoroutine("ChangeBG", 2f);
    }

    public void Stop_Fade()
    {
        StopCoroutine("ChangeBG");
    }
}
