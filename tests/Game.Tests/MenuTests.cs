/*
 * Drives the menu through the shared test base: each test writes stored prefs, relaunches so the
 * fresh boot starts from them, then issues wait and tap commands and checks the printed screen,
 * the log, the prefs and live objects. Open gives the panels on screen, Tile reaches one level's
 * tile, and AfterTutorial clears the popups that would cover the menu. Each tap is followed by a
 * wait before anything is measured, so tweened scales and positions are read at their end values.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The menu's jobs, played from the start: coins, welcome and daily bonus, mode and level select, popups and panels.</summary>
public class MenuTests : GameTest
{
    /// <summary>The "open:" line of show: the panels and popups on screen.</summary>
    string Open() { return Show().Split('\n')[2]; }

    /// <summary>
    /// Levels count from 1 and the tile array from 0, so Tile(16) is LevelsObjs[15].
    /// </summary>
    static LevelDetails Tile(int n) { return LevelSelManager.myScript.LevelsObjs[n - 1].GetComponent<LevelDetails>(); }

    /// <summary>Relaunches as a player who has done the tutorial, unlocked the given level, had today's
    /// bonus and bought the discount, so that no popup opens over the menu.</summary>
    void AfterTutorial(int unlocked)
    {
        // All four prefs are written before Relaunch, so the boot that follows starts from them.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, unlocked);
        // Stored in yyyy-MM-dd form; the daily bonus test shows that a different day under this
        // key makes the bonus pay again.
        PlayerPrefs.SetString("DailyBonusDayA", System.DateTime.Now.ToString("yyyy-MM-dd"));
        PlayerPrefs.SetString(MyAdsManager.IsDiscPurhcased, "true");
        Relaunch();
    }

    [Fact]
    public void MainMenuShowsTheCoinsOnEveryLabelTweensInAndPlaysItsMusic()
    {
        // Set before the relaunch so the new boot shows this amount.
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1234);
        Relaunch();
        // The music line is logged during boot, before any time has passed.
        Assert.Contains("[Sound] play MenuBG (loop)", Log.ToString());
        // After two seconds the intro tweens are over: title and buttons at full scale, the play
        // button settled at y -188 (checked to one decimal) and the dim overlay off.
        Do("wait 2");
        Tween_Menu menu = Tween_Menu.myScript;
        Assert.Contains("MainMenu", Open());
        Assert.Equal(1f, menu.Ttl.transform.localScale.x);
        Assert.All(menu.Btns, b => Assert.Equal(1f, b.transform.localScale.x));
        Assert.Equal(-188f, menu.Btn_Play.transform.localPosition.y, 1);
        Assert.False(menu.BlackAlpha.activeSelf);
        // Three coin labels, each showing the stored 1234.
        Assert.Equal(3, MenuManager.myScript.Text_TotalCash.Length);
        Assert.All(MenuManager.myScript.Text_TotalCash, t => Assert.Equal("1234", t.text));
        GameObject[] fighters = UpgradeManager.myScript.Players;
        Assert.Equal((true, false), (fighters[0].activeSelf, fighters[1].activeSelf));   // level 1's fighter: Spider
    }

    [Fact]
    public void WelcomePopupOpensAfterTwoSecondsOnTheFirstLaunchOnlyAndPaysOnce()
    {
        // The popup is not open at 0.9 seconds but is open by 1.2.
        Do("wait 0.9");
        Assert.DoesNotContain("WelcomePopup", Open());
        Do("wait 0.3");
        Assert.Contains("WelcomePopup", Open());
        // Dismissing it pays the 500 reward, which the coin label then shows.
        Do("tap Tween_Welcome.Tween_Out", "wait 2");
        Assert.DoesNotContain("WelcomePopup", Open());
        Assert.Contains("Coins=\"500\"", Show());
        // Log is kept across relaunches, so the single toast match covers both launches: the
        // reward is paid once and the popup does not return.
        Relaunch();
        Do("wait 3");
        Assert.DoesNotContain("WelcomePopup", Open());
        Assert.Equal(500, Coins);
        Assert.Single(Regex.Matches(Log.ToString(), "toast: Congratulations you Got Welcome Reward of 500 Cash!"));
    }

    [Fact]
    public void DailyBonusOpensAfterTheTutorialAndPaysOncePerDay()
    {
        // With the tutorial not done, no bonus popup opens even after three seconds.
        Do("wait 3");
        Assert.DoesNotContain("DailyBonusPopup", Open());
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        Relaunch();
        Do("wait 1.2");
        Assert.Contains("DailyBonusPopup", Open());
        // Coins already read 100 before the popup is dismissed, so the bonus is paid when it
        // opens.
        Assert.Equal(100, Coins);
        Assert.Contains("toast: Daily Bonus: 100 Cash added!", Log.ToString());
        Do("tap Tween_DailyBonus.Tween_Out", "wait 1");
        Assert.DoesNotContain("DailyBonusPopup", Open());
        // Dismissing the popup also hides its dim overlay.
        Assert.False(Tween_DailyBonus.myScript.BlackAlpha.activeSelf);

        // A relaunch on the same day shows no popup and pays nothing more.
        Relaunch();
        Do("wait 4");
        Assert.DoesNotContain("DailyBonusPopup", Open());
        Assert.Equal(100, Coins);

        // A past day under the key makes the next launch pay again: 100 + 100 = 200.
        PlayerPrefs.SetString("DailyBonusDayA", "2000-01-01");
        Relaunch();
        Do("wait 4");
        Assert.Contains("DailyBonusPopup", Open());
        Assert.Equal(200, Coins);
    }

    [Fact]
    public void ModeSelectLeadsToStorySurvivalAndTimerAttackAndBack()
    {
        AfterTutorial(1);
        // With the tutorial done, this tap opens the mode select rather than the tutorial.
        Do("wait 3", "tap MenuManager.CheckForTutorial", "wait 1");
        Assert.Equal("open: ModeSelect", Open());
        Assert.True(Tween_Mode.myScript.BG.activeSelf);

        // Mode 0 opens the level select and hides the mode background; modes 1 and 2 open the
        // upgrade panel. Each stores its index in SelectedGameMode, and each panel's Tween_Out
        // returns to the mode select.
        Do("tap MenuManager.Check_GameMode 0", "wait 1");
        Assert.Equal("open: LevelSelect", Open());
        Assert.False(Tween_Mode.myScript.BG.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode));
        Do("tap Tween_SelectLevel.Tween_Out", "wait 1");
        Assert.Equal("open: ModeSelect", Open());

        Do("tap MenuManager.Check_GameMode 1", "wait 1");
        Assert.Equal("open: UpgradeSuperMan", Open());
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode));
        Do("tap Tween_UpgradeM.Tween_Out", "wait 1");
        Assert.Equal("open: ModeSelect", Open());

        Do("tap MenuManager.Check_GameMode 2", "wait 1");
        Assert.Equal("open: UpgradeSuperMan", Open());
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode));
        // Both panels are closed with a single wait after the two taps, ending on the main menu.
        Do("tap Tween_UpgradeM.Tween_Out", "tap Tween_Mode.Tween_Out", "wait 2");
        Assert.Equal("open: MainMenu", Open());
    }

    [Fact]
    public void LevelSelectPagesLocksStarsSkipsAndPlaysTheLevelsTheme()
    {
        // One digit per level for all 30: levels 1 to 4 hold 3, 2, 1 and 0 stars, as checked
        // below.
        PlayerPrefs.SetString(MyGamePrefs.LevelStars, "321000000000000000000000000000");
        AfterTutorial(15);
        Do("wait 3", "tap MenuManager.CheckForTutorial", "wait 1", "tap MenuManager.Check_GameMode 0", "wait 1");
        LevelSelManager ls = LevelSelManager.myScript;
        Assert.Equal(30, ls.LevelsObjs.Length);
        // Five tiles a page: level 15 is on page 3, and pages are 995 units apart, so the row sits
        // at -(3 - 1) × 995 = -1990; Next moves it to page 4 at -2985.
        Assert.Equal(3, ls.LevelSetCount);
        Assert.Equal(-1990f, ls.LevelSet.transform.localPosition.x, 1);
        Assert.False(Tile(15).LockIcon.activeSelf);
        Assert.True(Tile(16).LockIcon.activeSelf);
        Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { 1, 2, 3, 4 }.Select(n => Tile(n).Stars.Count(s => s.activeSelf)));

        Do("tap LevelSelManager.BtnAct_Next", "wait 1");
        Assert.Equal(-2985f, ls.LevelSet.transform.localPosition.x, 1);
        Do("tap LevelSelManager.BtnAct_Prev", "wait 1");
        Assert.Equal(-1990f, ls.LevelSet.transform.localPosition.x, 1);

        // A locked tile leaves the level select open.
        Do("tap LevelDetails.BtnAct_Level Level 16", "wait 1");
        Assert.Equal("open: LevelSelect", Open());
        // Level 15 opens the Spider upgrade panel.
        Do("tap LevelDetails.BtnAct_Level Level 15", "wait 1");
        Assert.Equal("open: UpgradeSpider", Open());
        Do("tap Tween_UpgradeM2.Tween_Out", "wait 1");
        Assert.Equal("open: LevelSelect", Open());

        // Each video unlock raises Unlckd_Levels by one, 15 to 17 here, and the page stays at
        // -2985.
        Do("tap MenuManager.VideoSucces_UnlockLevel", "wait 1", "tap MenuManager.VideoSucces_UnlockLevel");
        Assert.Equal(17, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        // Level 17 is open without a skip button; the skip button moves to 18, the first locked
        // level.
        Assert.False(Tile(17).LockIcon.activeSelf || Tile(17).Btn_Skip.activeSelf);
        Assert.True(Tile(18).Btn_Skip.activeSelf);
        Assert.Equal(-2985f, ls.LevelSet.transform.localPosition.x, 1);
        Do("tap LevelDetails.BtnAct_Level Level 16", "wait 1");
        Assert.Equal("open: UpgradeSuperMan", Open());

        // The log must show the loading line right before the scene name; "\r" is removed so the
        // match holds for either line ending.
        Do("tap MenuManager.LoadGame", "wait 3");
        Assert.Equal("F_Theme_5", SceneManager.GetActiveScene().name);
        Assert.Contains("[Scene] Loading\n[Scene] F_Theme_5", Log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void LevelSelectOpensOnThePageOfTheHighestUnlockedLevelAndSkipStopsAt30()
    {
        AfterTutorial(1);
        Do("wait 3", "tap MenuManager.CheckForTutorial", "wait 1");
        // Reopening the level select lands on page ceil(unlocked / 5): 5 gives 1, 6 gives 2, 26
        // and 30 give 6, the last page of 30 levels.
        foreach (var (unlocked, page) in new[] { (5, 1), (6, 2), (26, 6), (30, 6) })
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, unlocked);
            // Closing and reopening the level select makes it pick the page again from the pref
            // just written.
            Do("tap Tween_SelectLevel.Tween_Out", "wait 1", "tap MenuManager.Check_GameMode 0", "wait 1");
            Assert.Equal((unlocked, page), (unlocked, LevelSelManager.myScript.LevelSetCount));
        }
        // With all 30 levels open the tap finds no button, which the log records, and the count
        // stays at 30.
        Do("tap MenuManager.VideoSucces_UnlockLevel", "wait 0.5");
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.Contains("no button for MenuManager.VideoSucces_UnlockLevel", Log.ToString());
    }

    [Fact]
    public void StoreCoinPacksSettingsAndCreditsOpenPageAndClose()
    {
        // The welcome popup is dismissed first so it does not cover the store; its 500 is what the
        // coin labels show.
        Do("wait 3", "tap Tween_Welcome.Tween_Out", "wait 2", "tap Tween_Store.Tween_In", "wait 1");
        string store = Show();
        Assert.Contains("Store", store.Split('\n')[2]);
        Assert.Contains("Pack1Price=\"$0.99\"", store);
        Assert.Contains("StoreCoins=\"500\"", store);
        // The free page slides the store row to x -574; Back returns it to 0.
        Do("tap Tween_Store.BtnActNext_Free", "wait 1");
        Assert.Equal(-574f, Tween_Store.myScript.StoreObj.transform.localPosition.x, 1);
        Do("tap Tween_Store.BtnActBack_Free", "wait 1");
        Assert.Equal(0f, Tween_Store.myScript.StoreObj.transform.localPosition.x, 1);

        // The coin packs' pages switch themselves off on wake; the store's button brings them back.
        Do("tap PacksManager.BtnAct_Page 1", "wait 1", "tap Tween_Store.Tween_Out", "wait 1");
        // Closing the store leaves the coin packs page open over the main menu.
        Assert.Equal("open: MainMenu, CoinPacks", Open());
        Assert.Contains("PacksCoins=\"500\"", Show());
        Do("tap InAppChecker.OnBtnClick Btn_Pack1");
        // The billing answers NOT PAID, so coins stay at 500.
        Assert.Contains("[Billing] buy com.example.game.coinpack1: the store answered NOT PAID", Log.ToString());
        Assert.Equal(500, Coins);
        Do("tap PacksManager.BtnActNext_Pack", "wait 1");
        Assert.Equal(-850f, PacksManager.myScript.PacksObj.transform.localPosition.x, 1);
        Do("tap PacksManager.BtnActBack_Pack", "wait 1");
        Assert.Equal(0f, PacksManager.myScript.PacksObj.transform.localPosition.x, 1);
        // Each page button swaps which one of coin packs, free cash or bundles is open; Pages_Out
        // closes it.
        Do("tap PacksManager.BtnAct_Page 2", "wait 1");
        Assert.Equal("open: MainMenu, FreeCash", Open());
        Do("tap PacksManager.BtnAct_Page 3", "wait 1");
        Assert.Equal("open: MainMenu, Bundles", Open());
        Do("tap PacksManager.Pages_Out", "wait 1");
        Assert.Equal("open: MainMenu", Open());

        // Credits opens over settings, and each Tween_Out closes only its own panel.
        Do("tap Tween_Set.Tween_In", "wait 1", "tap Tween_Credits.Tween_In", "wait 1");
        Assert.Equal("open: MainMenu, Settings, Credits", Open());
        Do("tap Tween_Credits.Tween_Out", "wait 1");
        Assert.Equal("open: MainMenu, Settings", Open());
        Do("tap Tween_Set.Tween_Out", "wait 1");
        Assert.Equal("open: MainMenu", Open());
    }

    [Fact]
    public void DiscountPopupShowsOnEverySecondVisitUntilBought()
    {
        // The discount shows on the second visit, not the first or third; cancelling closes it.
        Do("wait 3");
        Assert.DoesNotContain("DiscountPopup", Open());
        Relaunch();
        Do("wait 3");
        string s = Show();
        Assert.Contains("DiscountPopup", s.Split('\n')[2]);
        Assert.Contains("Text_Discount=\"Special offer: get the discount pack at a lower price!\"", s);
        Assert.Contains("Text_PriceDiscount=\"$0.99\"", s);
        Do("tap MenuManager.OnBtnClick Btn_CancelDiscount", "wait 1");
        Assert.DoesNotContain("DiscountPopup", Open());
        Relaunch();
        Do("wait 3");
        Assert.DoesNotContain("DiscountPopup", Open());

        Relaunch();
        Do("wait 3", "tap InAppChecker.OnBtnClick Btn_Discount");
        Assert.Contains("the store answered NOT PAID", Log.ToString());
        // Reports a paid purchase of the last product directly; the next launch shows no popup and
        // the pref reads "true".
        AdsManager.Instance.PurchaseSuccess(AdsManager.Instance.productIds.Last().id);
        Relaunch();
        Do("wait 3");
        Assert.DoesNotContain("DiscountPopup", Open());
        Assert.Equal("true", PlayerPrefs.GetString(MyAdsManager.IsDiscPurhcased));
    }
}
