/*
 * Plays the menus and won levels to check the social rewards: rating from the post-level popup,
 * the menu button and the settings panel; sharing and the social links; promo codes; sign-in with
 * achievements and leaderboard; and the analytics and install-count log lines. Each test starts
 * from LevelPlayTest's Veteran or a plain launch and walks pages with tap and wait steps. It then
 * checks the coin total, the open page and lines in the accumulated log.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class SocialTests : LevelPlayTest
{
    /// <summary>
    /// Log prefix of a store-page open; the paid case appends Application.identifier to match the
    /// game's own page, and the cancel case checks that the bare prefix never appears.
    /// </summary>
    const string StorePage = "[Phone] open market://details?id=";

    [Fact]
    public void RatePopupAfterARateLevelAndTheMenuRatePanel()
    {
        // Three open levels, so level 3 can be won; the popup is expected after that win.
        Veteran(3);
        Win(3);
        Do("tap GameManager.BtnAct_Next", "wait 1");
        Assert.Contains("RatePopup", Show());
        Assert.Contains("Text_Rate=\"Enjoying the fights? Rate the game and get 500 Cash!\"", Show());
        // Cancelling leaves the level select showing after 3 s, with no store page opened and
        // nothing paid.
        Do("tap GameManager.OnBtnClick Btn_RateCancel", "wait 3");
        Assert.Contains("open: LevelSelect", Show());
        Assert.DoesNotContain(StorePage, Log.ToString());

        // A second win of level 3 brings the popup back after the cancel.
        Win(3);
        int coins = Coins;
        Do("tap GameManager.BtnAct_Next", "wait 1", "tap GameManager.OnBtnClick Btn_RateSuccess", "wait 3");
        Assert.Contains(StorePage + Application.identifier, Log.ToString());
        Assert.Contains("toast: 500 Cash added successfully", Log.ToString());
        // Rating pays 500 once, and no active Btn_Rate is left afterwards.
        Assert.Equal(coins + 500, Coins);
        Assert.Contains("open: LevelSelect", Show());
        Assert.Null(GameObject.Find("Btn_Rate"));

        // The settings' rate panel.
        ToMainMenu();
        // Settings, then the enjoy panel, then the rate panel, each tween given a second to
        // finish.
        Do("tap Tween_Set.Tween_In", "wait 1", "tap RateManager.TweenEnjoy_In", "wait 1");
        Assert.Contains("EnjoyPanel", Show());
        Do("tap RateManager.TweenRate_In", "wait 1");
        Assert.Contains("RateText=\"Please rate us!\"", Show());
        // Rating from the panel closes it and removes Btn_RateUs; the relaunch shows that this
        // lasts across launches while the settings button is still there.
        Do("tap RateManager.BtnAct_Rate", "wait 1");
        Assert.DoesNotContain("RatePanel", Show());
        Assert.Null(GameObject.Find("Btn_RateUs"));
        Relaunch();
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Btn_Settings"));
        Assert.Null(GameObject.Find("Btn_RateUs"));
    }

    [Fact]
    public void MenuRatePaysOnceHidesItsButtonAndStopsThePopup()
    {
        Veteran(3);
        int coins = Coins;
        // The menu's rate opens the store and pays at once, but its button only goes away after a
        // second.
        Do("tap MenuManager.OnBtnClick Btn_Rate");
        Assert.Contains(StorePage, Log.ToString());
        Assert.Contains("toast: 500 Cash added successfully", Log.ToString());
        Assert.NotNull(GameObject.Find("Btn_Rate"));
        Do("wait 1");
        Assert.Null(GameObject.Find("Btn_Rate"));
        // The second tap finds no button, so the total stays 500 above the start.
        Do("tap MenuManager.OnBtnClick Btn_Rate", "wait 1");
        Assert.Equal(coins + 500, Coins);

        // Having rated, winning level 3 skips the rate popup and goes straight to the level
        // select.
        Win(3);
        Do("tap GameManager.BtnAct_Next", "wait 3");
        Assert.Contains("open: LevelSelect", Show());
    }

    [Fact]
    public void SharePopupAfterAShareLevelPaysOnceAndTheSocialButtonsOpen()
    {
        // Five open levels; the share popup is expected after winning level 5.
        Veteran(5);
        Do("tap MenuManager.OnBtnClick Btn_FreeVideo");
        Win(5);
        Do("tap GameManager.BtnAct_Next", "wait 1");
        Assert.Contains("Text_Share=\"Share the game with your friends and get 500 Cash!\"", Show());
        int coins = Coins;
        // Sharing logs the share, toasts and pays 500 right away.
        Do("tap GameManager.OnBtnClick Btn_ShareSuccess");
        Assert.Contains("[Phone] Facebook share", Log.ToString());
        Assert.Contains("toast: Congratulations..! Game Shared Successfully..", Log.ToString());
        Assert.Equal(coins + 500, Coins);
        Do("wait 0.1");
        // A tenth of a second after the share payment no welcome reward is logged; the level
        // select follows after 3 s.
        Assert.DoesNotContain("Welcome Reward", Log.ToString());
        Do("wait 3");
        Assert.Contains("open: LevelSelect", Show());

        // On the second win the social buttons open their pages but pay nothing, and the share
        // popup does not return.
        Win(5);
        coins = Coins;
        Do("tap GameManager.OnBtnClick Btn_FBShare", "tap GameManager.OnBtnClick Btn_FBLike", "tap GameManager.OnBtnClick Btn_MG");
        Assert.Equal(coins, Coins);
        Assert.Contains("[Phone] open https://www.facebook.com/", Log.ToString());
        Assert.Contains("[Phone] open market://search?q=pub:ExampleGames", Log.ToString());
        Do("tap GameManager.BtnAct_Next", "wait 3");
        Assert.DoesNotContain("SharePopup", Show());
        Assert.Contains("open: LevelSelect", Show());
    }

    [Fact]
    public void PromoCodePaysOnceAndTellsOtherCodesApart()
    {
        // Lets the menu settle, then opens settings, where the promo button is tapped.
        Do("wait 3", "tap Tween_Set.Tween_In", "wait 1");
        int coins = Coins;
        Do("tap MenuManager.OnBtnClick Btn_PromoCode");
        Assert.Contains("Enter Promo Code and get 1000 Cash for Free.!! (text field)", Log.ToString());
        // The answer step fills the text field the prompt asked for; the right code adds 1000.
        Do("answer EXAMPLEPROMO");
        Assert.Equal(coins + 1000, Coins);
        Assert.Contains("toast: Promo code applied successfully, 1000 Cash Added..!!", Log.ToString());
        // The same code in another letter case counts as already used, and an unknown code is
        // refused; both leave the total at +1000.
        Do("tap MenuManager.OnBtnClick Btn_PromoCode", "answer ExamplePromo");
        Assert.Contains("toast: Promo code is valid for one time", Log.ToString());
        Do("tap MenuManager.OnBtnClick Btn_PromoCode", "answer FREECASH");
        Assert.Contains("toast: Invalid code entered", Log.ToString());
        Assert.Equal(coins + 1000, Coins);
        Do("tap MenuManager.OnBtnClick Btn_PromoCode", "answer UNLOCKCOINS$CHEAT");
        // This code adds 100000 more: 1000 + 100000 = 101000 over the start.
        Assert.Equal(coins + 101000, Coins);
    }

    [Fact]
    public void SignInAchievementsAndLeaderboard()
    {
        Do("wait 3");
        // A fresh launch signs in by itself.
        Assert.Contains("[PlayGames] signed in", Log.ToString());
        // Seeded before the relaunch, so the punch count is in place for the achievements checked
        // after the win.
        PlayerPrefs.SetInt(MyGamePrefs.Count_Punches, 99);
        Veteran();
        // No sign-in line follows the latest Menu scene line, so the relaunch stayed signed out
        // and the button offers Sign In.
        Assert.DoesNotContain("[PlayGames] signed in", Since(Log.ToString().LastIndexOf("[Scene] Menu")));
        MenuManager mm = MenuManager.myScript;
        Assert.Contains("Text_GPSign=\"Sign In\"", Show());
        // Sprite 1 goes with the signed-out state, sprite 0 with signed in.
        Assert.Same(mm.GPSignSprites[1], mm.SignInImage.sprite);
        Do("tap MenuManager.OnBtnClick Btn_SignIn", "wait 3");
        Assert.Contains("Text_GPSign=\"Sign Out\"", Show());
        Assert.Same(mm.GPSignSprites[0], mm.SignInImage.sprite);
        Do("tap MenuManager.OnBtnClick Btn_SignIn", "wait 2");
        Assert.Contains("Text_GPSign=\"Sign In\"", Show());
        Assert.Same(mm.GPSignSprites[1], mm.SignInImage.sprite);
        // A third tap signs in again, so the achievement and leaderboard views have a player: none
        // unlocked and no score yet.
        Do("tap MenuManager.OnBtnClick Btn_SignIn", "wait 2");
        Do("tap MenuManager.OnBtnClick Btn_Ach", "tap MenuManager.OnBtnClick Btn_LB");
        Assert.Contains("[PlayGames] achievements unlocked: none", Log.ToString());
        Assert.Contains("[PlayGames] leaderboard: no score", Log.ToString());

        Win(1);
        // A win submits the new coin total as the score; later the views show achievements 0 and 7
        // and that total as the best.
        Assert.Contains("[PlayGames] score " + Coins + " submitted", Log.ToString());
        Do("tap GameManager.BtnAct_Next", "wait 3");
        ToMainMenu();
        Do("tap MenuManager.OnBtnClick Btn_Ach", "tap MenuManager.OnBtnClick Btn_LB");
        Assert.Contains("[PlayGames] achievements unlocked: 0, 7", Log.ToString());
        Assert.Contains("[PlayGames] leaderboard: best " + Coins, Log.ToString());
    }

    [Fact]
    public void AnalyticsPrintPagesAndPurchasesAndAFailedInstallCountIsRetried()
    {
        // Polls up to 150 rounds, each a 100 ms real sleep plus 0.1 s of game time, for the
        // install-count result; it is expected to fail and leave CountIncreasedOnInstall unset.
        for (int i = 0; i < 150 && !Log.ToString().Contains("Download count"); i++) { Thread.Sleep(100); Do("wait 0.1"); }
        Assert.Contains("Download count couldn't be increased", Log.ToString());
        Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
        Do("wait 3");
        Assert.Contains("[Analytics] Answers event Menu {reached=True}", Log.ToString());
        Assert.Contains("[Analytics] Firebase event Menu level 1", Log.ToString());
        // A purchase reported as paid is logged to analytics with its product id.
        AdsManager.Instance.PurchaseSuccess(Id(5));
        Assert.Contains("[Analytics] Answers purchase " + Id(5), Log.ToString());

        // Marks the log length so only lines after the relaunch count: the failed install count is
        // tried again on the next launch.
        int mark = Log.ToString().Length;
        Relaunch();
        for (int i = 0; i < 150 && !Since(mark).Contains("Download count"); i++) { Thread.Sleep(100); Do("wait 0.1"); }
        Assert.Contains("Download count couldn't be increased", Since(mark));
    }
}
