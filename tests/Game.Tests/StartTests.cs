/*
 * Starts from a fresh install and follows the first menu from the welcome page into the tutorial
 * fight, checking the coin count, the open pages and which buttons a tap step can reach.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void MenuOpensTapPressesOnlyButtonsOnScreenAndPlayStartsTheTutorial()
    {
        string menu = Show();
        Assert.Contains("scene: Menu", menu);
        Assert.Contains("coins: 0", menu);
        Assert.Contains("open: MainMenu", menu);

        Do("wait 3", "tap Tween_Welcome.Tween_Out", "wait 2");
        Assert.Contains("buttons: MenuManager.CheckForTutorial, ", Show());
        Assert.DoesNotContain("Tween_Welcome.Tween_Out", Show());
        // Each of these five taps names a handler whose button is not on screen, so each logs a
        // missing button and changes nothing: coins stay at 500 rather than 99999, levels at 1,
        // the jackets string unchanged.
        Do("tap AdsManager.PurchaseSuccess com.example.game.unlockalllevels", "tap MenuManager.SetCoins 99999",
           "tap UpgradeManager.UnlockAllSuperManUpgrades", "tap Tween_Welcome.Tween_Out", "tap MenuManager.Check_GameMode 0");
        Assert.Equal(5, Regex.Matches(Log.ToString(), "no button for ").Count);
        Assert.Contains("no button for MenuManager.Check_GameMode", Log.ToString());
        Assert.Equal(500, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.Equal("100000", PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM));
        Assert.Contains("open: MainMenu\n", Show());

        // Play with the tutorial not yet done loads the tutorial scene, with its one AI idle at
        // 1.2 and full health.
        Do("tap MenuManager.CheckForTutorial", "wait 3");
        Assert.Equal("F_Theme_4", SceneManager.GetActiveScene().name);
        Assert.Contains("[Scene] Loading", Log.ToString());
        Assert.Contains("AI_Tutorial(Clone) x=1.2 health=100 AI_Idle", Show());
    }
}
