/*
 * Runs the shop panel for five male hairstyles. The Count_IBand cursor steps through items, and
 * Check_HeadBandM shows buy, video or equip buttons from an owned-flags string and a per-item
 * video countdown string. Unlike the other panels, equipping changes no objects: it copies a
 * preset material's properties onto the hair mesh. The saved selection is the 1-based cursor in
 * Upgrade_HairM_Sel. Rewarded videos call back into VideoCallback, and each success lowers the
 * item's countdown until it reaches zero and unlocks the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_HairBandM : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key of this panel's video countdown string.
    /// </summary>
    public static string VideoCount_HairMPref = "VideoCount_HairMPrefA";

    public static Upgrade_HairBandM myScript;

    [Header("Male_Hair : ")]
    public GameObject[] Upgrades_Bands;
    public int[] Price_HairBandM;
    public string[] HairNamesM;
    public Text Text_PriceHairM;
    public Text Text_HairVideo;

    public Text Text_HairNameM;

    public GameObject Btn_HairBuy;
    public GameObject Btn_HairVideo;

    public GameObject Btn_NextHair;
    public GameObject Btn_PrevHair;
    public GameObject Btn_EquipHair;
    public GameObject Btn_EquipedHair;

    public GameObject HairBandObjM;
    public Material[] Upgrade_BandsMatM;

    /// <summary>
    /// Stays at 0 until Set_UpgradeHairBand runs; the arrow handlers then hold it within 1..5.
    /// </summary>
    public int Count_IBand = 0;


    private void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            // Passes UpgradeManager's male hair video-count string to RS_SetPrefsHash, and only
            // when that instance is present.
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_HairMPref, UpgradeManager.myScript.UnlockVideoCount_HairM);
        }
        Set_SelectedHairBand();
    }


    public void Set_SelectedHairBand()
    {
        // Copies the preset at the saved selection into the skinned mesh's first material.
        // Upgrade_BandsMatM needs more entries than the highest saved value: an unset selection
        // reads index 0, and item 5 reads index 5.
        HairBandObjM.GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(Upgrade_BandsMatM[PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel)]);
        InAppChecker.myScript.Check_AllInApps();
    }

    public void BtnAct_UpgradeNext()
    {
        // Clamped at 5, so repeated Next presses on the last item only redraw.
        if (Count_IBand < 5)
        {
            Count_IBand++;
        }
        Check_HeadBandM();
    }

    public void BtnAct_UpgradePrev()
    {
        if (Count_IBand > 1)
        {
            Count_IBand--;
        }
        Check_HeadBandM();
    }


    public void Set_UpgradeHairBand()
    {
        char[] PriceArray = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM).ToCharArray();
        // With no saved selection (0), the cursor starts on item 1 instead.
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel) != 0)
            Count_IBand = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel);
        else
            Count_IBand = 1;
        // Argument 0 is passed to UpgradeManager's male type check; the cursor is set before the
        // redraw that indexes with it.
        UpgradeManager.myScript.Check_UpgradeTypeM(0);
        Check_HeadBandM();

    }

    public void Check_HeadBandM()
    {
        char[] PriceArray2 = PlayerPrefs.GetString(VideoCount_HairMPref).ToCharArray();
        char[] PriceArray = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM).ToCharArray();


        // A fixed count of five items: the current entry scales to 1 with easeInExpo, and the
        // others scale to 0 with easeOutExpo.
        for (int i = 0; i < 5; i++)
        {
            if (Count_IBand - 1 == i)
            {
                iTween.ScaleTo(Upgrades_Bands[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 00, "easeType", iTween.EaseType.easeInExpo, "islocal", true));
            }
            else
            {
                iTween.ScaleTo(Upgrades_Bands[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
            }
        }


        Text_HairNameM.text = "" + HairNamesM[Count_IBand - 1];

        // Example: cursor 4 reads flag index 3. Any character other than '1' there shows the
        // locked state.
        if (PriceArray[Count_IBand - 1] != '1') /// Need to Purchase
        {
            Btn_HairBuy.gameObject.SetActive(true);
            // Item 1 has no coin purchase; only the video route is left for it.
            if(Count_IBand == 1)
            {                
                Btn_HairBuy.gameObject.SetActive(false); ;
            }
            Btn_HairVideo.gameObject.SetActive(true);
            Text_PriceHairM.text = "" + Price_HairBandM[Count_IBand - 1];
            Text_HairVideo.text = "Watch " + PriceArray2[Count_IBand - 1] + " Video(s) \n To Unlock";
            Btn_EquipHair.gameObject.SetActive(false);
            Btn_EquipedHair.gameObject.SetActive(false);
        }
        else
        {
            Btn_HairBuy.gameObject.SetActive(false);
            Btn_HairVideo.gameObject.SetActive(false);
            // Owned and saved as selected: show Equipped and reapply the material.
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel) == Count_IBand)
            {
                Btn_EquipHair.gameObject.SetActive(false);
                Btn_EquipedHair.gameObject.SetActive(true);
                Set_SelectedHairBand();
            }
            else
            {
                Btn_EquipHair.gameObject.SetActive(true);
                Btn_EquipedHair.gameObject.SetActive(false);
            }
        }

        // Each arrow drops to half alpha at its end of the range and returns to full alpha
        // elsewhere.
        if (Count_IBand >= 5)
        {
            AlphaScript.AlphFade(Btn_NextHair, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
        }
        else if (Count_IBand < 5)
        {
            AlphaScript.AlphFade(Btn_NextHair, 1f, 0f, 0f, iTween.EaseType.linear, true);
        }

        if (Count_IBand <= 1)
        {
            AlphaScript.AlphFade(Btn_PrevHair, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
        }
        else if (Count_IBand > 1)
        {
            AlphaScript.AlphFade(Btn_PrevHair, 1f, 0f, 0f, iTween.EaseType.linear, true);
        }
    }


    public void PurchaseCheck_HairM()
    {

        // The purchase runs only if coins cover the price at Count_IBand - 1; SetCoins receives
        // the negated price.
        if (MenuManager.myScript.GetCoins() >= Price_HairBandM[Count_IBand-1])
        {
            MenuManager.myScript.SetCoins(-Price_HairBandM[Count_IBand - 1]);
            char[] PriceArray = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM).ToCharArray();
            PriceArray[Count_IBand - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_HairM, new string(PriceArray));

            // Equips first, so the material changes before the unlock popup appears.
            BtnAct_EquipHairM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
        else
        {
            // With too few coins, the coin prompt appears and the flags are not touched.
            print("Not Enough Coins Need to Go Store");
            Tween_GotoCoins.myScript.Tween_In();
        }
    }


    public void BtnAct_EquipHairM()
    {
        Btn_HairBuy.gameObject.SetActive(false);
        Btn_HairVideo.gameObject.SetActive(false);
        Btn_EquipHair.gameObject.SetActive(false);
        Btn_EquipedHair.gameObject.SetActive(true);
        // This saved cursor value selects the material index used by Set_SelectedHairBand.
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HairM_Sel, Count_IBand);
        Set_SelectedHairBand();
    }

    public void Call_VideoHairM()
    {
        // VideoCallback receives the result of this rewarded-video request.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, VideoCallback);
    }

    void VideoCallback(eBUTTON_CALL_STATE _state)
    {
        // Only this state is treated as a completed video.
        if (_state == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            VidoeSucceseCheck_HairM();
        }
    }

    public void VidoeSucceseCheck_HairM()
    {
        // Lowers the cursor item's countdown digit by one and saves it; the pref is read again for
        // the label text.
        char[] PriceArray = PlayerPrefs.GetString(VideoCount_HairMPref).ToCharArray();
        int value = TypeCasting.CharToInt(PriceArray[Count_IBand - 1]);
        value--;
        PriceArray[Count_IBand - 1] = TypeCasting.IntToChar(value, 0);
        PlayerPrefs.SetString(VideoCount_HairMPref, new string(PriceArray));

        char[] PriceArray2 = PlayerPrefs.GetString(VideoCount_HairMPref).ToCharArray();

        Text_HairVideo.text = "Watch " + PriceArray2[Count_IBand - 1] + " Video(s) \n To Unlock";
        // A countdown at or below 0 marks the item '1', equips it and shows the popup, with no
        // coins spent.
        if (TypeCasting.CharToInt(PriceArray2[Count_IBand - 1]) <= 0)
        {
            char[] PriceArray3 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM).ToCharArray();
            PriceArray3[Count_IBand - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_HairM, new string(PriceArray3));

            BtnAct_EquipHairM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
    }

}
