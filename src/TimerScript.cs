/*
 * Timer-attack countdown on the play area's timer panel. It runs while TimerCanRun is set and the
 * game is in play; at zero the run ends the way a death does (resume popup first, results after).
 * A resume adds 30 s (GameManager.ResumeGame_Life), shown at once, and the countdown restarts it
 * (Counting).
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public static TimerScript myScript;

    public float TimeInSec = 60f;
    public bool TimerCanRun = true;
    public Text Text_Timer;

    void Awake()
    {
        myScript = this;
    }

    void LateUpdate()
    {
        ShowTime();
    }

    void Update()
    {
        if (!TimerCanRun || GameManager.myScript == null || GameManager.myScript.m_GameState != GameManager.e_GameState.GamePlay)
        {
            return;
        }
        TimeInSec -= Time.deltaTime;
        if (TimeInSec <= 0f)
        {
            TimeInSec = 0f;
            TimerCanRun = false;
            Debug.Log("---- Time up");
            GameManager.myScript.m_GameState = GameManager.e_GameState.Life;
            GameManager.myScript.Call_LF(0);
        }
    }

    void ShowTime()
    {
        if (Text_Timer != null)
        {
            int seconds = (int)System.Math.Ceiling(TimeInSec);
            Text_Timer.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
        }
    }
}
