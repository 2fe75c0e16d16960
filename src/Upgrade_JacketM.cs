/*
 * Runs a six-slot jacket shop for one character model, keeping ownership and video progress in
 * PlayerPrefs strings with one character per slot. Count_IJacket is a 1-based slot cursor that the
 * arrow handlers move. Each move calls Check_JacketM, which scales the slot previews and picks
 * which unlock or equip buttons show. Unlocking by coins, by the share button or by enough watched
 * videos writes '1' into the owned string and then calls BtnAct_EquipJacketM. That method saves
 * the slot as selected and repaints the model through Set_SelectedJackets. Set_UpgradeJacket
 * resets the cursor to the equipped slot, or to slot 1 when none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_JacketM : MonoBehaviour
{
    /// <summary>
    /// Singleton handle assigned in Awake so other scripts can reach this panel; if several
    /// instances wake, the last one wins.
    /// </summary>
    public static Upgrade_JacketM myScript;

    public GameObject mg_SuperMan;
    [Header("SuperMan JACKET : ")]
    public GameObject[] Upgrades_Jackets;
    /// <summary>
    /// Indexed by slot minus one; Set_SelectedJackets applies the entry that matches the saved
    /// selection.
    /// </summary>
    public Material[] SuperMan_JacketMat;
    /// <summary>
    /// PlayerPrefs key of a string with one character per slot, each read as that slot's remaining
    /// video count.
    /// </summary>
    public static string VideoCount_JacketMPref = "VideoCount_JacketMPrefA";
    /// <summary>
    /// Coin prices indexed by slot minus two, so slot 4 reads Price_JacketsM[2].
    /// </summary>
    public int[] Price_JacketsM;
    public string[] JacketsNamesM;

    public Text Text_PriceJacketM;
    public Text Text_JacketVideo;
    public Text Text_JacketNameM;
    public GameObject Btn_JacketBuy;
    public GameObject Btn_JacketVideo;
    public GameObject Btn_NextJacket;
    public GameObject Btn_PrevJacket;
    public GameObject Btn_EquipJacket;
    public GameObject Btn_EquipedJacket;
    public GameObject Btn_FB;
    public GameObject[] Upgrade_JacketObjM;

    /// <summary>
    /// 1-based slot cursor that the arrow handlers keep within 1..6; most indexing below subtracts
    /// one from it.
    /// </summary>
    public int Count_IJacket;

    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            // Hands this pref key and UpgradeManager's unlock-video value to RS_SetPrefsHash, and
            // only when that singleton exists, before the model is painted.
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_JacketMPref, UpgradeManager.myScript.UnlockVideoCount_JacketM);
        }
        Set_SelectedJackets();
    }

    public void Set_SelectedJackets()
    {

        // The saved selection is 1-based and 0 means none, so i matches the selection minus one;
        // with 0, or a value past the material count, the model keeps its current material.
        for (int i = 0; i < SuperMan_JacketMat.Length; i++)
        {
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel) - 1)
            {
                mg_SuperMan.GetComponent<SkinnedMeshRenderer>().material = SuperMan_JacketMat[i];
            }
        }
        // Runs after the material step whether or not a slot matched.
        InAppChecker.myScript.Check_AllInApps();
    }

    public void BtnAct_UpgradeNext()
    {
        // Stops at slot 6 to match the fixed six-slot loop in Check_JacketM; the view still
        // refreshes at the limit.
        if (Count_IJacket < 6)
        {
            Count_IJacket++;
        }
        Check_JacketM();
    }
    public void BtnAct_UpgradePrev()
    {
        // Stops at slot 1; the view still refreshes at the limit.
        if (Count_IJacket > 1)
        {
            Count_IJacket--;
        }
        Check_JacketM();
    }
    public void Set_UpgradeJacket()
    {
        char[] Upgrade_Shoes = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();

        // A stored 0 means nothing is equipped, so the cursor falls back to slot 1; a stored 4
        // puts the cursor on slot 4.
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel) != 0)
        {
            Count_IJacket = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel);
        }
        else
        {
            Count_IJacket = 1;
        }
        // Notifies UpgradeManager with type 1 before the slot view is refreshed.
        UpgradeManager.myScript.Check_UpgradeTypeM(1);
        Check_JacketM();
    }

    public void Check_JacketM()
    {
        // Both strings are read fresh on each call, so what purchases or videos saved appears on
        // the next refresh; each string must be at least as long as the cursor value.
        char[] UnloChars_VideoCount_Coat = PlayerPrefs.GetString(VideoCount_JacketMPref).ToCharArray();
        char[] Upgrade_Shoes = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();

        // Covers exactly six previews, so Upgrades_Jackets needs at least six entries; the
        // cursor's preview grows to full local scale over 0.25 s while every other preview shrinks
        // to zero.
        for (int i = 0; i < 6; i++)
        {
            if (Count_IJacket - 1 == i)
            {
                iTween.ScaleTo(Upgrades_Jackets[i].gameObject,
                            iTween.Hash("x", 1,
                                        "y", 1,
                                        "time", 0.25f,
                                        "delay", 0,
                                        "easeType", iTween.EaseType.easeInExpo,
                                        "islocal", true
                            ));
            }
            else
            {
                iTween.ScaleTo(Upgrades_Jackets[i].gameObject,
                        iTween.Hash("x", 0,
                                    "y", 0,
                                    "time", 0.25f,
                                    "delay", 0,
                                    "easeType", iTween.EaseType.easeOutExpo,
                                    "islocal", true
                        ));
            }
        }
        // Names use slot minus one, the same as the owned string.
        Text_JacketNameM.text = string.Empty + JacketsNamesM[Count_IJacket - 1];
        // Any character other than '1' counts as not owned.
        if (Upgrade_Shoes[Count_IJacket - 1] != '1')
        {
            Btn_JacketBuy.gameObject.SetActive(true);
            // Slot 2 unlocks only through the share button, so buy, video and both equip buttons
            // are hidden.
            if (Count_IJacket == 2)
            {
                Btn_EquipJacket.gameObject.SetActive(false);
                Btn_EquipedJacket.gameObject.SetActive(false);
                Btn_FB.gameObject.SetActive(true);
                Btn_JacketBuy.SetActive(false);
                Btn_JacketVideo.SetActive(false);
            }
            else if (Count_IJacket == 3)//geting video
            {
                // Slot 3 unlocks through videos: the video button shows this slot's remaining
                // count from the video string, and buy stays hidden.
                Btn_FB.SetActive(false);
                Btn_JacketVideo.gameObject.SetActive(true);
                Text_JacketVideo.text = string.Empty + UnloChars_VideoCount_Coat[Count_IJacket - 1];
                Btn_JacketBuy.SetActive(false);
                Btn_EquipJacket.gameObject.SetActive(false);
                Btn_EquipedJacket.gameObject.SetActive(false);
            }
            else
            {
                Btn_FB.SetActive(false);
                Btn_JacketVideo.gameObject.SetActive(false);
                // Every other unowned slot keeps the buy button and shows its coin price; slot 5
                // shows Price_JacketsM[3].
                Text_PriceJacketM.text = string.Empty + Price_JacketsM[Count_IJacket - 2];
                Text_JacketVideo.text = string.Empty + UnloChars_VideoCount_Coat[Count_IJacket - 1];
                Btn_EquipJacket.gameObject.SetActive(false);
                Btn_EquipedJacket.gameObject.SetActive(false);
            }
        }
        else
        {
            Btn_FB.SetActive(false);
            Btn_JacketBuy.gameObject.SetActive(false);
            Btn_JacketVideo.gameObject.SetActive(false);
            // An owned slot shows Equipped and reapplies its material when it matches the saved
            // selection; otherwise it shows Equip.
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel) == Count_IJacket)
            {
                Btn_EquipJacket.gameObject.SetActive(false);
                Btn_EquipedJacket.gameObject.SetActive(true);
                Set_SelectedJackets();
            }
            else
            {
                Btn_EquipJacket.gameObject.SetActive(true);
                Btn_EquipedJacket.gameObject.SetActive(false);
            }
        }

        if (Count_IJacket >= 6)
        {
            // At the ends of the 1..6 range only the arrow image tint drops to 20% alpha; the
            // handlers' own bounds are what stop the cursor.
            Btn_NextJacket.GetComponent<Image>().color = new Color(1f, 1f, 1f, .2f);
        }
        else if (Count_IJacket < 6)
        {
            Btn_NextJacket.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (Count_IJacket <= 1)
        {
            Btn_PrevJacket.GetComponent<Image>().color = new Color(1f, 1f, 1f, .2f);
        }
        else if (Count_IJacket > 1)
        {
            Btn_PrevJacket.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void PurchaseCheck_GloveM()
    {
        // Compares coins with the same price Check_JacketM shows; on success the coins are taken
        // first, then the slot's '1' is saved, then the slot is equipped and the unlock popup
        // shown.
        if (MenuManager.myScript.GetCoins() >= Price_JacketsM[Count_IJacket - 2])
        {
            MenuManager.myScript.SetCoins(-Price_JacketsM[Count_IJacket - 2]);
            char[] Upgrade_Shoes = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
            Upgrade_Shoes[Count_IJacket - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, new string(Upgrade_Shoes));

            BtnAct_EquipJacketM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();

        }
        else
        {
            // With too few coins nothing is saved, and Tween_GotoCoins is shown instead.
            print("Not Enough Coins Need to Go Store");
            Tween_GotoCoins.myScript.Tween_In();
        }
    }
    /// <summary>
    /// Shared by every unlock path: hides all unlock buttons, shows Equipped, saves the cursor as
    /// the 1-based selection and repaints the model.
    /// </summary>
    public void BtnAct_EquipJacketM()
    {
        Btn_FB.SetActive(false);
        Btn_JacketBuy.gameObject.SetActive(false);
        Btn_JacketVideo.gameObject.SetActive(false);
        Btn_EquipJacket.gameObject.SetActive(false);
        Btn_EquipedJacket.gameObject.SetActive(true);
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_JacketsM_Sel, Count_IJacket);
        Set_SelectedJackets();
    }

    public void Call_VideoJacketM()
    {
        // Requests a video; UnlockCharCallback handles the result.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, UnlockCharCallback);
    }

    public void VidoeSucceseCheck_JacketM()
    {
        // Each completed video lowers this slot's character by one, so a stored 3 becomes 2 and
        // the label shows 2.
        char[] Prefs_VideoCount = PlayerPrefs.GetString(VideoCount_JacketMPref).ToCharArray();
        int t_Int = TypeCasting.CharToInt(Prefs_VideoCount[Count_IJacket - 1]);
        t_Int--;
        Prefs_VideoCount[Count_IJacket - 1] = TypeCasting.IntToChar(t_Int);
        PlayerPrefs.SetString(VideoCount_JacketMPref, new string(Prefs_VideoCount));
        // Reads the key back after saving and uses that copy for both the label and the unlock
        // test.
        char[] Prefs_VideoCount_Comp = PlayerPrefs.GetString(VideoCount_JacketMPref).ToCharArray();
        Text_JacketVideo.text = string.Empty + Prefs_VideoCount_Comp[Count_IJacket - 1];

        // At zero or below the slot is marked owned and equipped; above zero it stays locked.
        if (TypeCasting.CharToInt(Prefs_VideoCount_Comp[Count_IJacket - 1]) <= 0)
        {
            char[] Upgrade_Shoes = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
            Upgrade_Shoes[Count_IJacket - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, new string(Upgrade_Shoes));

            BtnAct_EquipJacketM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
    }
    public void BtnAct_FB()
    {
        // The slot is marked owned and equipped straight after this call returns;
        // UnlockCharCallback reacts only to the video state, so the share result does not change
        // this.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, UnlockCharCallback);

        char[] Upgrade_Shoes = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
        Upgrade_Shoes[Count_IJacket - 1] = '1';
        PlayerPrefs.SetString(MyGamePrefs.Upgrade_JacketsM, new string(Upgrade_Shoes));

        BtnAct_EquipJacketM();
        UpgradeManager.myScript.PopUp_UnlockedUpgrade();
    }

    public void BtnAct_VidUnlock()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, UnlockCharCallback);
    }

    void UnlockCharCallback(eBUTTON_CALL_STATE _state)
    {
        // Only the video state counts as a watched video; other states are ignored.
        if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            VidoeSucceseCheck_JacketM();
        }
    }
}
