/*
 * Lets the player browse five male gloves, buy them with coins or unlock them by watching rewarded
 * videos, and equip one. Count_IGloves is a 1-based cursor from 1 to 5 that Next and Prev move.
 * Check_GlovesM redraws the carousel and buttons from two PlayerPrefs strings with one character
 * per glove: ownership ('1' means owned) and videos left. Purchases and finished videos write '1',
 * then equip by saving the cursor as the selection. Set_UpgradeGloveBand must seed the cursor
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_GlovesM : MonoBehaviour
{
    public static Upgrade_GlovesM myScript;
    [Header ("MALE GLOVES : ")]
    public GameObject[] Upgrades_Gloves;
    public int[] Price_GlovesM;
    public string[] GlovesNamesM;
    public Text Text_PriceGloveM;
    public Text Text_GlovesVideo;
    public Text Text_GloveNameM;
    public GameObject Btn_GloveBuy;
    public GameObject Btn_GloveVideo;
    public GameObject Btn_NextGlove;
    public GameObject Btn_PrevGlove;
    public GameObject Btn_EquipGlove;
    public GameObject Btn_EquipedGlove;
    public GameObject GloveBaseObjM;
    public GameObject[] Upgrade_GloveObjM;
    public int Count_IGloves;
    /// <summary>
    /// PlayerPrefs key of the string whose characters hold each glove's remaining video count.
    /// </summary>
    public static string VideoCount_GlovesMPref = "VideoCount_GlovesMPrefA";
    
    // Use this for initialization
    void Awake ()
    {
        myScript = this;
	}

    void Start ()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            // Only when the prefs helper exists, the key is passed to it with UpgradeManager's
            // male video-count string; the worn glove is shown regardless.
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_GlovesMPref,
                UpgradeManager.myScript.UnlockVideoCount_GloveM);
        }
        Set_SelectedGloves();
    }
    public void Set_SelectedGloves()
    {
        for (int i = 0; i < Upgrade_GloveObjM.Length; i++)
        {
            // The saved selection is 1-based (or 0 when unset) while i is 0-based. Element 0 is
            // shown until something is equipped, then element k for glove k.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel))
            {
                Upgrade_GloveObjM[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_GloveObjM[i].gameObject.SetActive(false);
            }
        }
        InAppChecker.myScript.Check_AllInApps();
    }

    public void BtnAct_UpgradeNext()
    {
        // The cursor is clamped to 1..5 in these two buttons, and the display is redrawn even at a
        // limit.
        if (Count_IGloves < 5)
        {
            Count_IGloves++;
        }
        Check_GlovesM();
    }
    public void BtnAct_UpgradePrev()
    {
        if (Count_IGloves > 1)
        {
            Count_IGloves--;
        }
        Check_GlovesM();
    }
    public void Set_UpgradeGloveBand()
    {
        // An unset selection (0) starts the cursor at glove 1; otherwise browsing resumes at the
        // equipped glove.
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel) != 0)
        {
            Count_IGloves = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel);
        }
        else
        {
            Count_IGloves = 1;
        }

        UpgradeManager.myScript.Check_UpgradeTypeM(3);
        Check_GlovesM();
    }

    public void Check_GlovesM()
    {
        char[] tempArray1 = PlayerPrefs.GetString(VideoCount_GlovesMPref).ToCharArray();
        char[] tempArray2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM).ToCharArray();
        // The fixed count of five means every glove array and both pref strings need five or more
        // entries, or cursor-based indexing goes out of range.
        for (int i = 0; i < 5; i++)
        {
            if ((Count_IGloves - 1) == i)
            {
                iTween.ScaleTo(Upgrades_Gloves[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
            }
            else
            {
                iTween.ScaleTo(Upgrades_Gloves[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
            }

        }
        Text_GloveNameM.text = "" + GlovesNamesM[(Count_IGloves - 1)];
        // Only the character '1' means owned; anything else shows the locked controls.
        if (tempArray2[(Count_IGloves - 1)] != '1')
        {
            Btn_GloveBuy.gameObject.SetActive(true);
            // Glove 1 cannot be bought with coins and can only be unlocked by video.
            if (Count_IGloves == 1)
            {
                Btn_GloveBuy.gameObject.SetActive(false);
            }
            Btn_GloveVideo.gameObject.SetActive(true);
            Text_PriceGloveM.text = "" + Price_GlovesM[(Count_IGloves - 1)];

            Text_GlovesVideo.text = "Watch " + tempArray1[(Count_IGloves - 1)] + " Video(s) \n To Unlock";

            Btn_EquipGlove.gameObject.SetActive(false);
            Btn_EquipedGlove.gameObject.SetActive(false);
        }
        else
        {
            Btn_GloveBuy.gameObject.SetActive(false);
            Btn_GloveVideo.gameObject.SetActive(false);
            // For an owned glove, Equipped shows if it is the saved selection; otherwise Equip is
            // offered.
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel) == Count_IGloves)
            {
                Btn_EquipGlove.gameObject.SetActive(false);
                Btn_EquipedGlove.gameObject.SetActive(true);
                Set_SelectedGloves();
            }
            else
            {
                Btn_EquipGlove.gameObject.SetActive(true);
                Btn_EquipedGlove.gameObject.SetActive(false);
            }
        }

        // Next is dimmed to half alpha at cursor 5 and Prev at cursor 1, signalling the end of the
        // range.
        if (Count_IGloves >= 5)
        {
            AlphaScript.AlphFade(Btn_NextGlove, 0.5f, 00, 0, iTween.EaseType.linear, true);
        }
        else if (Count_IGloves < 5)
        {
            AlphaScript.AlphFade(Btn_NextGlove, 1f, 00, 0, iTween.EaseType.linear, true);
        }

        if (Count_IGloves <= 1)
        {
            AlphaScript.AlphFade(Btn_PrevGlove, 0.5f, 00, 0, iTween.EaseType.linear, true);
        }
        else if (Count_IGloves > 1)
        {
            AlphaScript.AlphFade(Btn_PrevGlove, 1f, 00, 0, iTween.EaseType.linear, true);
        }
    }

    public void PurchaseCheck_GloveM()
    {
        // The price comes from index Count_IGloves-1, e.g. Price_GlovesM[0] for the first glove.
        if (MenuManager.myScript.GetCoins() >= Price_GlovesM[(Count_IGloves - 1)])
        {
            // SetCoins is handed the negated price, so this subtracts it from the balance.
            MenuManager.myScript.SetCoins(-Price_GlovesM[(Count_IGloves - 1)]);
            char[] tempArray1 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM).ToCharArray();
            tempArray1[(Count_IGloves - 1)] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_GloveM, new string(tempArray1));
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
            BtnAct_EquipGloveM();
        }
        else
        {
            print("Not Enough Coins Need to Go Store");
            // When coins fall short, the coin-store popup opens instead and nothing changes.
            Tween_GotoCoins.myScript.Tween_In();
        }
    }
    public void BtnAct_EquipGloveM()
    {
        Btn_GloveBuy.gameObject.SetActive(false);
        Btn_GloveVideo.gameObject.SetActive(false);
        Btn_EquipGlove.gameObject.SetActive(false);
        Btn_EquipedGlove.gameObject.SetActive(true);
        // The saved value is the 1-based cursor that the selection checks compare with.
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_GloveM_Sel, Count_IGloves);
        Set_SelectedGloves();
    }

    public void Call_VideoGloveM()
    {
        // Requests a rewarded video from the external handler; VideoCallback receives the result
        // state.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
    }

    void VideoCallback(eBUTTON_CALL_STATE _state)
    {
        // The video is counted only when the callback reports CharacterUnlockVideoAds; any other
        // state leaves the count unchanged.
        if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            VidoeSucceseCheck_GloveM();
        }
    }
    public void VidoeSucceseCheck_GloveM()
    {
        char[] tempArray1 = PlayerPrefs.GetString(VideoCount_GlovesMPref).ToCharArray();
        // The current glove's count is taken down by one through TypeCasting and written back. The
        // label is refreshed from the re-read string, and reaching zero or below marks the glove
        // owned and equips it.
        int Val = TypeCasting.CharToInt(tempArray1[(Count_IGloves - 1)]);
        Val--;
        tempArray1[(Count_IGloves - 1)] = TypeCasting.IntToChar(Val, 0);
        PlayerPrefs.SetString(VideoCount_GlovesMPref, new string(tempArray1));
        char[] tempArray2 = PlayerPrefs.GetString(VideoCount_GlovesMPref).ToCharArray();
        Text_GlovesVideo.text = "Watch " + tempArray2[(Count_IGloves - 1)] + " Video(s) \n To Unlock";
        if (TypeCasting.CharToInt(tempArray2[(Count_IGloves - 1)]) <= 0)
        {
            char[] tempArray3 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM).ToCharArray();
            tempArray3[(Count_IGloves - 1)] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_GloveM, new string(tempArray3));
            BtnAct_EquipGloveM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
    }
}
