/*
 * Spawns floating text on the game canvas. Each Instantaite_Text method clones a text prefab,
 * places it under GameCanvas at x = TempValue, y = 110, and sets its label. It then fades the text
 * in and out, pops its scale from 0.8 to 1 with an elastic ease, drifts it, and destroys it on a
 * timer. The three methods differ only in prefab, drift target, ease and lifetime.
 */
using UnityEngine.UI;
using UnityEngine;

public class Text_Up : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set in Awake.
    /// </summary>
    public static Text_Up myScript;
    public GameObject GameCanvas;
    public GameObject MainText;
    public GameObject MainText2;
    public GameObject MainText3;
    /// <summary>
    /// Holds only the latest clone. Each call overwrites it, and earlier clones still destroy
    /// themselves on their own timers.
    /// </summary>
    [HideInInspector] public GameObject Clone;
    void Awake()
    {
        myScript = this;
    }

    public void Instantaite_Text(string String_ToShow, float TempValue)
    {
        // The spawn position given here is replaced once the clone is parented.
        Clone = Instantiate(MainText, new Vector3(0, 110 ), Quaternion.identity);
        Clone.gameObject.transform.SetParent(GameCanvas.transform );
        Clone.gameObject.SetActive(true);
        // Scale and local position are set after SetParent because parenting keeps the world
        // placement and would otherwise alter the local values.
        Clone.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
        Clone.GetComponent<Text>().text = ""+String_ToShow;
        // AlphFade is called first with 1 and then with 0; the second call passes 0.5 where the
        // first passes 0.
        AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Clone.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
        // The target is read before the tween starts, so the text rises 250 from y 110 to 360
        // while x goes to 0 over 1.5 s. Destroy removes it at 2 s.
        iTween.MoveTo(Clone.gameObject, iTween.Hash("x", 0, "y",  Clone.transform.localPosition.y + 250, "time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeInOutSine));
        Destroy(Clone, 2);
    } 
    public void Instantaite_Text2(string String_ToShow, float TempValue)
    {
        Clone = Instantiate(MainText2, new Vector3(0, 110), Quaternion.identity);
        Clone.gameObject.transform.SetParent(GameCanvas.transform);
        Clone.gameObject.SetActive(true);
        Clone.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
        Clone.GetComponent<Text>().text = "" + String_ToShow;
        AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Clone.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
        // Drifts linearly to x -500 and 150 higher over 1.5 s; Destroy at 1.5 s removes it as the
        // move ends.
        iTween.MoveTo(Clone.gameObject, iTween.Hash("x", -500, "y", Clone.transform.localPosition.y + 150, "time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));
        Destroy(Clone, 1.5f);
    } 
    /// <summary>
    /// Same as Instantaite_Text2, using the MainText3 prefab.
    /// </summary>
    public void Instantaite_Text3(string String_ToShow, float TempValue)
    {
        Clone = Instantiate(MainText3, new Vector3(0, 110), Quaternion.identity);
        Clone.gameObject.transform.SetParent(GameCanvas.transform);
        Clone.gameObject.SetActive(true);
        Clone.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Clone.gameObject.transform.localPosition = new Vector3(TempValue, 110, 0);
        Clone.GetComponent<Text>().text = "" + String_ToShow;
        AlphaScript.AlphFade(Clone.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Clone.gameObject, 0, 0.5f, 0.5f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Clone.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8, "islocal", true, "delay", 0.07, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(Clone.gameObject, iTween.Hash("x", -500, "y", Clone.transform.localPosition.y + 150, "time", 1.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));
        Destroy(Clone, 1.5f);
    }
}
