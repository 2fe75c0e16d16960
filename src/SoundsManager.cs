/*
 * Persistent sound player. There is no audio output here: each request is printed, and the
 * looping track (menu, upgrade or play music) is remembered until StopAllSounds.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager myScript;

    public enum Sounds
    {
        MenuBG,
        BtnAct,
        UpgradeBG,
        PlayBG1,
        PlayBG2,
        PlayBG3,
        PlayBG4,
        PlayBG5,
        PlayBG6,
        LC,
        LF,
        PlayerDie,
        Punch1,
        Punch2,
        Kick1,
        Kick2,
        SpecialPunch
    }

    /// <summary>
    /// The looping sound now playing, if any.
    /// </summary>
    Sounds? loopingSound;

    void Awake()
    {
        myScript = this;
    }

    public void PlaySound(Sounds s, bool loop = false)
    {
        Debug.Log("[Sound] play " + s + (loop ? " (loop)" : ""));
        if (loop)
        {
            loopingSound = s;
        }
    }

    public void StopAllSounds()
    {
        Debug.Log("[Sound] stop all" + (loopingSound.HasValue ? " (" + loopingSound.Value + ")" : ""));
        loopingSound = null;
    }
}
