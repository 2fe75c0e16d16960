/*
 * Tracks a punch upgrade level from 0 to 5 in PlayerPrefs, drawing it as two fill bars and a label
 * and offering the next level for coins or videos. Set_CurrentPunchval reloads the level and
 * redraws everything. Purchase_PunchVal and the video path each raise the level by one, save it
 * and call Set_CurrentPunchval. Video progress for each level is one character of the string under
 * VideoCount_PunchvalPref.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_PunchvalSpider : MonoBehaviour
{

    public static Upgrade_PunchvalSpider myScript;
    public Image FillBar_Green;
    public Image FillBar_Red;
    public int TotalPunchval;
    public int CurrentPunchval;
    /// <summary>
    /// Coin price of the next level, read at the current level index.
    /// </summary>
    public int[] Prices_Punchval;
    public static string VideoCount_PunchvalPref = "VideoCount_PunchvalPrefA";
    public Text PricePunch;
    public Text VideoCountPunch;

    public GameObject Btn_StaminaBuy;
    public GameObject Btn_StaminaVideo;
    public GameObject Btn_PowerFull;
    public Text Text_StaminaValue;
    public Text Text_Increseval;

    public int[] mi_Increaseval;
    /// <summary>
    /// Fill amounts indexed by level; the red bar reads the next entry, so indices 0 to 5 are used.
    /// </summary>
    public float[] BarUpgradeValues;

    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_PunchvalPref, UpgradeManager.myScript.UnlockVideoCount_PunchvalSpider);
        }

    }

    public void Set_CurrentPunchval()
    {
        CurrentPunchval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_PunchvalSpider);
        // Green shows the level held, red the next level, and red is full at level 5.
        FillBar_Green.fillAmount = BarUpgradeValues[CurrentPunchval];
        if (CurrentPunchval < 5)
        {
            FillBar_Red.fillAmount = BarUpgradeValues[CurrentPunchval + 1];
        }
        else
        {
            FillBar_Red.fillAmount = 1;
        }
        // Shows (level + 1) × 2 out of 12: level 0 gives "2/12" and level 5 gives "12/12".
        Text_StaminaValue.text = string.Empty + ((CurrentPunchval + 1) * 2) + "/12";
        UpgradeManager.myScript.Check_UpgradeTypeM2(2);
        Check_PunchVal();
        InAppChecker.myScript.Check_AllInApps();
    }

    public void Purchase_PunchVal()
    {

        // Coins are taken at the price of the level being left, before the level rises.
        if (MenuManager.myScript.GetCoins() >= Prices_Punchval[CurrentPunchval])
        {
            MenuManager.myScript.SetCoins(-Prices_Punchval[CurrentPunchval]);
            CurrentPunchval++;
            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSpider, CurrentPunchval);
            Check_PunchVal();
            Set_CurrentPunchval();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
        else
        {
            print("Not Enough Coins Need to Go Store");
            Tween_GotoCoins.myScript.Tween_In();
        }
    }
    public void Check_PunchVal()
    {

        char[] UnloChars_VideoCount = PlayerPrefs.GetString(VideoCount_PunchvalPref).ToCharArray();

        if (CurrentPunchval < 5)
        {
            // Below level 5 the labels show this level's video character, price and increase; at 5
            // the buy and video buttons hide and the full button shows.
            VideoCountPunch.text = "Watch " + UnloChars_VideoCount[CurrentPunchval] + " Video(s) \n To Upgrade";
            PricePunch.text = string.Empty + Prices_Punchval[CurrentPunchval];
            Text_Increseval.text = "Icreases by " + mi_Increaseval[CurrentPunchval] + " %";
            Btn_StaminaBuy.gameObject.SetActive(true);
            print("Current PunchVal : " + CurrentPunchval);

        }
        else if (CurrentPunchval >= 5)
        {
            Btn_StaminaBuy.gameObject.SetActive(false);
            Btn_StaminaVideo.gameObject.SetActive(false);
            Btn_PowerFull.gameObject.SetActive(true);
            Text_Increseval.text = "PunchPower Full ";
        }




    }
    public void Call_VideoStaminaM()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
    }

    void VideoCallback(eBUTTON_CALL_STATE _state)
    {
        if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            VidoeSucceseCheck_StaminaM();
        }
    }


    public void VidoeSucceseCheck_StaminaM()
    {
        // Lowers the current level's video character by one and saves it, then reads the saved
        // copy back for the label.
        char[] Prefs_VideoCount = PlayerPrefs.GetString(VideoCount_PunchvalPref).ToCharArray();
        int t_Int = TypeCasting.CharToInt(Prefs_VideoCount[CurrentPunchval]);
        t_Int--;
        Prefs_VideoCount[CurrentPunchval] = TypeCasting.IntToChar(t_Int);
        PlayerPrefs.SetString(VideoCount_PunchvalPref, new string(Prefs_VideoCount));
        char[] Prefs_VideoCount_Comp = PlayerPrefs.GetString(VideoCount_PunchvalPref).ToCharArray();

        VideoCountPunch.text = "Watch " + Prefs_VideoCount_Comp[CurrentPunchval] + " Video(s) \n To Unlock";


        // At zero the level rises, so later videos count against the next level's character.
        if (TypeCasting.CharToInt(Prefs_VideoCount_Comp[CurrentPunchval]) <= 0)
        {
           CurrentPunchval++;
           PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSpider, CurrentPunchval);
           Check_PunchVal();
           Set_CurrentPunchval();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
    }

}
