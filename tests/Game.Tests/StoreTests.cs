/*
 * Covers store purchases and ads, played through the menu and levels. LevelPlayTest gives its
 * subclasses StoreTests and SocialTests helpers: they set prefs and relaunch, walk the menus to a
 * level, punch until it is won, and read product ids, button states and the log since a mark. A
 * purchase taps a store button, which the store declines, then reports success itself through
 * AdsManager.PurchaseSuccess. The tests then check coins, open levels, upgrade prefs and button
 * states.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays story levels from the menu as a player would (the store and social tests need them).</summary>
public abstract class LevelPlayTest : GameTest
{
    /// <summary>Tutorial and theme intros already seen, then a fresh launch.</summary>
    protected void Veteran(int unlocked = 1)
    {
        // Themes 1 to 6 are all marked; unlocked defaults to 1, the first level only.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        for (int i = 1; i <= 6; i++) PlayerPrefs.SetString("Theme" + i, "Done");
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, unlocked);
        // The prefs take effect on the relaunch; the 3 s wait lets the menu come up before the
        // caller taps.
        Relaunch();
        Do("wait 3");
    }

    /// <summary>From the main menu (Play, Story) or the level select: picks the level and starts it.</summary>
    protected void Play(int level)
    {
        // From the main menu it goes through Play and story mode first; from the level select it
        // taps the tile directly.
        if (!Show().Contains("LevelSelect")) Do("tap MenuManager.CheckForTutorial", "wait 1", "tap MenuManager.Check_GameMode 0", "wait 1");
        // After LoadGame the level gets 5 s before the caller acts.
        Do("tap LevelDetails.BtnAct_Level Level " + level, "wait 1", "tap MenuManager.LoadGame", "wait 5");
    }

    /// <summary>From the level select back to the main menu.</summary>
    protected void ToMainMenu() { Do("tap Tween_SelectLevel.Tween_Out", "wait 1", "tap Tween_Mode.Tween_Out", "wait 2"); }

    /// <summary>Punches both ways until the level-complete page is up.</summary>
    protected void Win(int level)
    {
        Play(level);
        // At most 100 rounds of one touch on each side, 0.6 s of game time per round, so punches
        // land whichever side the AI stands on; the assertion fails if the page never shows.
        for (int i = 0; i < 100 && !Show().Contains("LevelComplete"); i++)
            Do("touch 1000 360", "wait 0.3", "touch 200 360", "wait 0.3");
        Assert.Contains("LevelComplete", Show());
        // Gives the level-complete page 4 s before the caller taps its buttons.
        Do("wait 4");
    }

    /// <summary>
    /// The id at that index of the product list, the same index Buttons uses.
    /// </summary>
    protected static string Id(int product) { return AdsManager.Instance.productIds[product].id; }

    protected static bool Enabled(string button)
    {
        // Reads the interactable flag of the first object with that name; LINQ's First throws if
        // no object has it.
        return Engine.AllObjects().First(g => g.name == button).GetComponent<Button>().interactable;
    }

    /// <summary>Log lines printed since the given length.</summary>
    protected string Since(int mark) { return Log.ToString().Substring(mark); }
}

public class StoreTests : LevelPlayTest
{
    /// <summary>
    /// Indexed in step with the product list, as Buy and the store test pair Buttons[i] with Id(i):
    /// 0 unlocks levels, 5 to 10 are coin packs.
    /// </summary>
    static readonly string[] Buttons = { "Btn_UnlckLevels", "Btn_UnlockAllSpiderUpgrades", "Btn_UnlockAllSuperManUpgrades",
        "Btn_UnlockAllUpgrades", "Btn_UnlockAllLevelsUpgrades", "Btn_Pack1", "Btn_Pack2", "Btn_Pack3", "Btn_Pack4",
        "Btn_Pack5", "Btn_Pack6" };

    /// <summary>The player presses a store button and the store (played by the test) takes the payment.</summary>
    void Buy(int product, string handler = "InAppChecker.OnBtnClick")
    {
        // The tap only asks the store; the grant comes from the PurchaseSuccess call after it.
        Do("tap " + handler + " " + Buttons[product]);
        AdsManager.Instance.PurchaseSuccess(Id(product));
    }

    [Fact]
    public void StoreButtonsAskTheStoreAndOnlyAPaidPurchaseGrants()
    {
        Do("wait 3", "tap Tween_Store.Tween_In", "wait 1");
        int coins = Coins;
        for (int i = 0; i < Buttons.Length; i++)
        {
            // Every button asks the store, which answers not paid, so no coins, levels or button
            // states change.
            Do("tap InAppChecker.OnBtnClick " + Buttons[i]);
            Assert.Contains("[Billing] buy " + Id(i) + ": the store answered NOT PAID", Log.ToString());
        }
        Assert.Equal(coins, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.True(Enabled("Btn_UnlckLevels"));

        Buy(5);
        // Product 5 (Btn_Pack1) adds 5000; product 10 (Btn_Pack6) adds 1000000, so the total is
        // 5000 + 1000000 = 1005000 over the start.
        Assert.Equal(coins + 5000, Coins);
        Buy(10);
        Assert.Equal(coins + 1005000, Coins);
        Assert.Contains("StoreCoins=\"" + Coins + "\"", Show());
        // Coin packs leave the ads on.
        Assert.False(AdsManager.Instance.isPurchasedNoads());

        Buy(0);
        // Unlocking all levels opens 30 and disables both unlock buttons.
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.False(Enabled("Btn_UnlckLevels"));
        Assert.False(Enabled("Btn_UnlockAllLevels"));
        Relaunch();
        // Mark taken after the relaunch: the next menu logs analytics but no ad line, as the level
        // unlock also removes ads.
        int mark = Log.ToString().Length;
        Do("wait 3");
        Assert.Contains("Firebase event Menu", Since(mark));
        Assert.DoesNotContain("[Ads]", Since(mark));
    }

    [Fact]
    public void InGameUnlockAllLevelsAsksTheStoreAndUnlocksWhenPaid()
    {
        Veteran();
        Play(1);
        // The pause page's unlock button asks the store; its refusal leaves one level open.
        Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.OnBtnClick Btn_UnlckLevels");
        Assert.Contains("[Billing] buy " + Id(0) + ": the store answered NOT PAID", Log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Buy(0, "GameManager.OnBtnClick");
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        // Bought in game, the unlock opens all 30 levels and counts as the no-ads purchase.
        Assert.True(AdsManager.Instance.isPurchasedNoads());
    }

    [Fact]
    public void UpgradeProductsMaxOneOrBothFighters()
    {
        Do("wait 3", "tap Tween_Store.Tween_In", "wait 1");
        // Product 1 maxes the second fighter (jackets all ones, stamina and punch at 5) and leaves
        // the first fighter's stamina at 0; only its own button is disabled.
        Buy(1);
        Assert.Equal("111111", PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM2));
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2));
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_PunchvalSpider));
        Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM));
        Assert.False(Enabled("Btn_UnlockAllSpiderUpgrades"));
        Assert.True(Enabled("Btn_UnlockAllSuperManUpgrades"));
        Assert.True(Enabled("Btn_UnlockAllLevelsUpgrades"));

        // Product 4 maxes the first fighter as well and opens all 30 levels, disabling the
        // combined buttons.
        Buy(4);
        Assert.Equal("111111", PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM));
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_PunchvalSuperMan));
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.False(Enabled("Btn_UnlockAllLevelsUpgrades"));
        Assert.False(Enabled("Btn_UnlockAllUpgrades"));
    }

    [Fact]
    public void RewardedVideosPayCoinsAndDoubleTheLevelRewardOnce()
    {
        Veteran();
        int coins = Coins;
        // The menu's free video pays 500, and the store's Watch Video another 500.
        Do("tap MenuManager.OnBtnClick Btn_FreeVideo");
        Assert.Equal(coins + 500, Coins);
        Assert.Contains("[Ads] Admob rewarded video watched", Log.ToString());
        Assert.Contains("toast: Congratulations you got 500 Cash..", Log.ToString());
        Do("tap Tween_Store.Tween_In", "wait 1", "tap InAppChecker.OnBtnClick Btn_WatchVideo", "tap Tween_Store.Tween_Out", "wait 1");
        Assert.Equal(coins + 1000, Coins);

        Win(1);
        Do("tap GameManager.OnBtnClick Btn_WatchVideo");
        // Worked numbers: 1000 from the two videos, then a level reward of 400 and a 500 video on
        // the complete page give 1900; doubling adds 400 for 2300, shows 800 and hides the button.
        Assert.Equal(coins + 1900, Coins);
        Assert.Contains("Text_CoinsLC=\"" + Coins + "\"", Show());
        Do("tap GameManager.OnBtnClick Btn_DbleReward");
        Assert.Equal(coins + 2300, Coins);
        Assert.Contains("Text_Rewards=\"800\"", Show());
        Assert.False(GameManager.myScript.BtnDoubleReward.activeSelf);
    }

    [Fact]
    public void PagesShowAdsByThePlacementsAlternatingWithACoolDown()
    {
        Veteran(3);
        // Veteran's relaunch shows an interstitial at the menu.
        Assert.Contains("[Ads] interstitial shown", Log.ToString());
        int mark = Log.ToString().Length;
        Win(1);
        string level1 = Since(mark);
        // Level 1 shows an interstitial followed by a new request, and an interstitial right
        // before the completion event; \r is stripped so the \n patterns match either line ending.
        Assert.Contains("[Ads] interstitial shown\n[Ads] interstitial requested", level1.Replace("\r", ""));
        Assert.Contains("[Ads] interstitial shown\n[Analytics] Answers event Level_1_Complete", level1.Replace("\r", ""));

        // Level complete is placed with both networks: this time a video, then a cool-down without preloads.
        Do("tap GameManager.BtnAct_Next", "wait 3");
        mark = Log.ToString().Length;
        Win(2);
        // Level 2 gets a rewarded video instead of an interstitial.
        Assert.Contains("[Ads] Admob rewarded video watched\nVideoRewardSuccess here\n[Analytics] Answers event Level_2_Complete", Since(mark).Replace("\r", ""));
        mark = Log.ToString().Length;
        Do("tap GameManager.BtnAct_Next", "wait 3");
        Play(3);
        // Level 3 starts with an interstitial but no new request; a request only appears after 20
        // s more.
        string level3 = Since(mark);
        Assert.Contains("[Ads] interstitial shown", level3);
        Assert.DoesNotContain("interstitial requested", level3);
        Do("wait 20");
        Assert.Contains("[Ads] interstitial requested", Since(mark));

        // Losing the level: the level-fail page shows one too.
        for (int i = 0; i < 60 && !Show().Contains("ResumePopup"); i++) Do("wait 1");
        mark = Log.ToString().Length;
        Do("tap GameManager.RajectedVideoLife", "wait 3");
        Assert.Contains("LevelFail", Show());
        Assert.Contains("[Ads] interstitial shown\n[Analytics] Answers event Level_3_Fail", Since(mark).Replace("\r", ""));
    }
}
