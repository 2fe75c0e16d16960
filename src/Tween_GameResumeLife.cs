/*
 * Opens the resume-with-life popup. Tween_In stops the current AI character's fight, sets the game
 * state to Life, fades in the backdrop, scales the panel up and turns swiping off so fight input
 * stops. Tween_Out only deactivates the backdrop and leaves the panel's scale unchanged.
 */
using UnityEngine;

public class Tween_GameResumeLife : MonoBehaviour
{
    public static Tween_GameResumeLife myScript;
    public GameObject BlackAlpha;
    public GameObject Panel;

    private void Awake()
    {
        myScript = this;
    }
    public void Tween_In()
    {
        AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight = false;
        GameManager.myScript.m_GameState = GameManager.e_GameState.Life;

        AlphaScript.AlphFade(BlackAlpha, 0.85f, 0.25f, 0, iTween.EaseType.linear, true);

        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));

        Swipe_Controller.myScript.Is_Swipe = false;
    }
    public void Tween_Out()
    {
        BlackAlpha.gameObject.SetActive(false);
    }
}
