/*
 * Unlocks the Play Games achievements whose counts the player has reached: story levels cleared
 * (levels with stars), punches and kicks landed. Each achievement is sent once, through
 * ExternalInterfaceHandler (SubmitAchievement with the achievement's number), and remembered in
 * PlayerPrefs.
 */
using UnityEngine;

public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler myScript;

    static readonly int[] LevelsCleared = { 1, 5, 10, 15, 20, 25, 30 };
    static readonly int[] Punches = { 100, 500, 1000, 5000 };
    static readonly int[] Kicks = { 100, 500, 1000, 5000 };

    void Awake()
    {
        myScript = this;
    }

    public void Check_AchievementUnlock()
    {
        int levels = 0;
        foreach (char stars in PlayerPrefs.GetString(MyGamePrefs.LevelStars))
        {
            if (TypeCasting.CharToInt(stars) > 0)
            {
                levels++;
            }
        }
        int punches = PlayerPrefs.GetInt(MyGamePrefs.Count_Punches);
        int kicks = PlayerPrefs.GetInt(MyGamePrefs.Count_Kicks);

        // Achievement_1 .. _7 levels, _8 .. _11 punches, _12 .. _15 kicks.
        int achievement = (int)eACHIEVEMENTS_STATE.Achievement_1;
        foreach (int goal in LevelsCleared)
        {
            Unlock((eACHIEVEMENTS_STATE)achievement++, levels >= goal);
        }
        foreach (int goal in Punches)
        {
            Unlock((eACHIEVEMENTS_STATE)achievement++, punches >= goal);
        }
        foreach (int goal in Kicks)
        {
            Unlock((eACHIEVEMENTS_STATE)achievement++, kicks >= goal);
        }
    }

    void Unlock(eACHIEVEMENTS_STATE achievement, bool reached)
    {
        string key = "AchievementUnlockedA_" + achievement;
        if (!reached || PlayerPrefs.HasKey(key) || !ExternalInterfaceHandler.Instance)
        {
            return;
        }
        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, (int)achievement);
        PlayerPrefs.SetString(key, "Done");
    }
}
