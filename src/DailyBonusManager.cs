/*
 * Menu daily bonus: on the first menu visit of each calendar day, after DelayForShowBonus seconds,
 * opens the daily bonus popup and pays its cash. Later visits on the same day show nothing.
 */
using System;
using UnityEngine;

public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager myScript;

    public float DelayForShowBonus = 3f;

    /// <summary>
    /// PlayerPrefs key holding the day ("yyyy-MM-dd") the bonus was last paid.
    /// </summary>
    const string LastBonusDay = "DailyBonusDayA";
    const int BonusCash = 100;

    void Awake()
    {
        myScript = this;
    }

    public void CheckDailyBonus()
    {
        if (PlayerPrefs.GetString(LastBonusDay, string.Empty) == Today())
        {
            return;
        }
        Invoke("GiveDailyBonus", DelayForShowBonus);
    }

    void GiveDailyBonus()
    {
        if (PlayerPrefs.GetString(LastBonusDay, string.Empty) == Today())
        {
            return;
        }
        PlayerPrefs.SetString(LastBonusDay, Today());
        if (Tween_DailyBonus.myScript != null)
        {
            Tween_DailyBonus.myScript.Tween_In();
        }
        MenuManager.myScript.SetCoins(BonusCash);
        if (ExternalInterfaceHandler.Instance)
        {
            ExternalInterfaceHandler.Instance.ShowToastMsg("Daily Bonus: " + BonusCash + " Cash added!");
        }
    }

    static string Today()
    {
        return DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }
}
