/*
 * Drives the game's upgrade screens through "tap" and "wait" commands and checks the results in
 * PlayerPrefs, the coin total and the labels the UI shows. Each test writes prefs and relaunches
 * through Menu, then reaches an upgrade screen through Survival, Tile or a level fail. On turns
 * bare handler names into "tap Class.Handler" commands. Open and Text parse the Show dump: a line
 * listing the open screens, and name="value" pairs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Buying, unlocking and equipping each fighter's upgrades, played through the menu.</summary>
public class UpgradeTests : GameTest
{
    /// <summary>Past the tutorial and the welcome popup, with the given coins, on the main menu.</summary>
    void Menu(int coins, int unlocked = 1)
    {
        // These prefs are written before Relaunch. Menu(0, 3) is what lets later taps reach level
        // 3.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        PlayerPrefs.SetString(MyGamePrefs.IsWelcome, "Done");
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, coins);
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, unlocked);
        Relaunch();
        // Closes the daily bonus popup and runs the tutorial check, so each test begins on the
        // main menu.
        Do("wait 3", "tap Tween_DailyBonus.Tween_Out", "tap MenuManager.CheckForTutorial", "wait 1");
    }

    /// <summary>
    /// Mode 1 opens SuperMan's upgrade screen at once, as the first test checks.
    /// </summary>
    void Survival() { Do("tap MenuManager.Check_GameMode 1", "wait 1"); }

    /// <summary>
    /// Mode 0 shows the level list, and a level tap opens its fighter's upgrade screen: level 3
    /// gives UpgradeSuperMan and level 2 gives UpgradeSpider.
    /// </summary>
    void Tile(int level) { Do("tap MenuManager.Check_GameMode 0", "wait 1", "tap LevelDetails.BtnAct_Level Level " + level, "wait 1"); }

    /// <summary>Taps handlers of one class (or Class.Handler); "wait n" steps pass time.</summary>
    void On(string cls, params string[] steps) { foreach (string x in steps) Do(x.StartsWith("wait") ? x : "tap " + (x.Contains('.') ? x : cls + "." + x)); }

    /// <summary>
    /// Ok holds a dot, so On taps it as written whatever class it is given; tests tap it to close
    /// the unlock popup before the next handler.
    /// </summary>
    const string Ok = "Tween_UnlckUpgrade.Tween_Out";

    /// <summary>
    /// Takes the first Show line beginning "open: ", drops those six characters and splits the rest
    /// on ", "; First throws if there is no such line.
    /// </summary>
    string[] Open() { return Show().Split('\n').First(l => l.StartsWith("open: ")).Substring(6).Split(", "); }

    /// <summary>The open screens, popups left out.</summary>
    string Screens() { return string.Join(",", Open().Where(p => !p.EndsWith("Popup"))); }

    /// <summary>
    /// The name is escaped because it holds dots; with no match the group value is "", so a missing
    /// label compares as empty.
    /// </summary>
    string Text(string name) { return Regex.Match(Show(), Regex.Escape(name) + "=\"([^\"]*)\"").Groups[1].Value; }

    [Fact]
    public void UpgradeScreensOpenFromTileLevelFailAndModesAndBackReturns()
    {
        Menu(0, 3);
        Tile(3);
        Assert.Contains("UpgradeSuperMan", Open());
        Do("tap Tween_UpgradeM.Tween_Out", "wait 1");
        Assert.Equal("LevelSelect", Screens());
        Do("tap LevelDetails.BtnAct_Level Level 2", "wait 1");
        Assert.Equal("UpgradeSpider", Screens());

        // Waiting 70 seconds and refusing the extra-life video ends the fight with LevelFail
        // showing.
        Do("tap MenuManager.LoadGame", "wait 70", "tap GameManager.RajectedVideoLife", "wait 3");
        Assert.Contains("LevelFail", Open());
        // The fail screen's upgrade button opens the level's fighter screen, and closing that goes
        // back to the level list.
        Do("tap GameManager.BtnAct_UpgradeLF", "wait 4");
        Assert.Equal("UpgradeSpider", Screens());
        Do("tap Tween_UpgradeM2.Tween_Out", "wait 1");
        Assert.Equal("LevelSelect", Screens());

        Do("tap Tween_SelectLevel.Tween_Out", "wait 1");
        Survival();
        Assert.Equal("UpgradeSuperMan", Screens());
        // SelectedPlayer is 1 for Spider and 2 for SuperMan.
        Do("tap UpgradeManager.SelectSpiderMan", "wait 1");
        Assert.Equal("UpgradeSpider", Screens());
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedPlayer));
        Do("tap UpgradeManager.SelectSuperMan", "wait 1");
        Assert.Equal("UpgradeSuperMan", Screens());
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedPlayer));
        Do("tap Tween_UpgradeM.Tween_Out", "wait 1");
        Assert.Equal("ModeSelect", Screens());

        Do("tap MenuManager.Check_GameMode 2", "wait 1");
        Assert.Equal("UpgradeSuperMan", Screens());
        Do("tap Tween_UpgradeM.Tween_Out", "wait 1");
        Assert.Equal("ModeSelect", Screens());
    }

    [Fact]
    public void JacketsBuyShareVideoUnlockAndEquipForBothFighters()
    {
        // 1600 coins pay for one 1500-coin jacket and leave 100, too few for the fifth.
        Menu(1600);
        Survival();
        foreach (var (cls, owned, sel, other) in new[] {
            ("Upgrade_JacketM", MyGamePrefs.Upgrade_JacketsM, MyGamePrefs.Upgrade_JacketsM_Sel, "SelectSpiderMan"),
            ("Upgrade_JacketM2", MyGamePrefs.Upgrade_JacketsM2, MyGamePrefs.Upgrade_JacketsM2_Sel, "SelectSuperMan") })
        {
            On(cls, "BtnAct_UpgradeNext", "BtnAct_FB", "wait 1");
            // Each character of the owned string is one jacket, '1' where owned; the _Sel int
            // counts from 1.
            Assert.Equal("110000", PlayerPrefs.GetString(owned));
            Assert.Equal(2, PlayerPrefs.GetInt(sel));
            Assert.Contains("UnlockedPopup", Open());
            On(cls, "BtnAct_UpgradeNext", "wait 1");
            // The counter shows how many of the third jacket's three videos remain.
            Assert.Equal("3", Text("Jacket.Text_JacketVideo"));
            On(cls, "Call_VideoJacketM", "wait 1");
            Assert.Equal("2", Text("Jacket.Text_JacketVideo"));
            // Reopened, the screen shows the count that the videos lower.
            Do("tap UpgradeManager." + other, "wait 1", "tap UpgradeManager." + (other == "SelectSpiderMan" ? "SelectSuperMan" : "SelectSpiderMan"), "wait 1");
            On(cls, "BtnAct_UpgradeNext", "wait 1");
            Assert.Equal("2", Text("Jacket.Text_JacketVideo"));
            On(cls, "Call_VideoJacketM", "Call_VideoJacketM", "wait 1");
            Assert.Equal("111000", PlayerPrefs.GetString(owned));
            Assert.Equal(3, PlayerPrefs.GetInt(sel));

            int coins = Coins;
            // PurchaseCheck_GloveM is the jacket class's buy handler too; the fourth jacket costs
            // 1500.
            On(cls, Ok, "BtnAct_UpgradeNext", "PurchaseCheck_GloveM", "wait 1");
            Assert.Equal(coins - 1500, Coins);
            Assert.Equal("111100", PlayerPrefs.GetString(owned));
            Assert.Equal(4, PlayerPrefs.GetInt(sel));
            Assert.Contains("UnlockedPopup", Open());

            coins = Coins;
            // Without enough coins the fifth jacket is not bought, the total stays, and
            // GetCoinsPopup opens instead.
            On(cls, Ok, "BtnAct_UpgradeNext", "PurchaseCheck_GloveM", "wait 1");
            Assert.Equal(coins, Coins);
            Assert.Contains("GetCoinsPopup", Open());

            // Two pages back from the fifth jacket is the third, and equipping it sets _Sel to 3
            // while the owned string stays.
            On(cls, "Tween_GotoCoins.Tween_Out", "BtnAct_UpgradePrev", "BtnAct_UpgradePrev", "BtnAct_EquipJacketM");
            Assert.Equal(3, PlayerPrefs.GetInt(sel));
            // Resetting to 1500 lets the second fighter buy exactly one jacket and fail on the
            // fifth; the final pass switches back to SuperMan.
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1500);
            Do("tap UpgradeManager." + other, "wait 1");
        }
        // Two Next taps reach the third hair band, and its three videos unlock it while the second
        // stays locked: "101000".
        On("Upgrade_HairBandM", "UpgradeManager.BtnAct_Upgrades HairBand_M", "wait 1", "BtnAct_UpgradeNext", "BtnAct_UpgradeNext",
            "Call_VideoHairM", "Call_VideoHairM", "Call_VideoHairM", "wait 1");
        Assert.Equal("101000", PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM));
    }

    [Fact]
    public void StaminaPunchAndHealthUpLevelUpByVideoAndCoinsToFullForBothFighters()
    {
        // 21000 is exactly the four coin levels of all six panels: (2+3+4+5) times 200, 300 and
        // 250 gives 2800, 4200 and 3500, twice over.
        Menu(21000);
        Survival();
        foreach (var (cls, panel, key, step) in new[] {
            ("Upgrade_StaminaM", "Stamina", MyGamePrefs.Upgrade_StaminaM, 200), ("Upgrade_PunchvalSuperMan", "Punch", MyGamePrefs.Upgrade_PunchvalSuperMan, 300),
            ("Upgrade_HealthCharSuperMan", "HealthUp", MyGamePrefs.Upgrade_HealthUpSuperMan, 250), ("Upgrade_StaminaM2", "Stamina", MyGamePrefs.Upgrade_StaminaM2, 200),
            ("Upgrade_PunchvalSpider", "Punch", MyGamePrefs.Upgrade_PunchvalSpider, 300), ("Upgrade_HealthCharSPider", "HealthUp", MyGamePrefs.Upgrade_HealthUpSpider, 250) })
        {
            // HealthUp uses the Punch label names, and Punch uses the Stamina value label.
            string value = panel + (panel == "HealthUp" ? ".Text_HealthUpValue" : ".Text_StaminaValue"), kind = panel == "Stamina" ? "Stamina" : "Punch";
            string buy = panel == "Stamina" ? "Purchase_Stamina" : panel == "Punch" ? "Purchase_PunchVal" : "Purchase_HealthUpgradeVal";
            if (cls == "Upgrade_StaminaM2") Do("tap UpgradeManager.SelectSpiderMan", "wait 1");
            // Level 1 takes one video, level 2 two: "12345".
            On(cls, "Call_VideoStaminaM", "wait 1");
            // After one video the level is 1, the bar reads (1+1)*2 = "4/12", and level 2 costs
            // twice the step, 400 for Stamina.
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal("4/12", Text(value));
            Assert.Equal("" + 2 * step, Text(panel + ".Price" + kind));
            On(cls, "Call_VideoStaminaM", "wait 1");
            Assert.StartsWith("Watch 1 Video(s)", Text(panel + ".VideoCount" + kind));

            int coins = Coins;
            // Coin level i costs i*step and shows (i+1)*2 of 12; Punch level 5 costs 1500 and
            // reads "12/12".
            for (int i = 2; i <= 5; i++)
            {
                On(cls, buy, "wait 1");
                Assert.Equal(coins -= i * step, Coins);
                Assert.Equal(i, PlayerPrefs.GetInt(key));
                Assert.Equal((i + 1) * 2 + "/12", Text(value));
            }
            // The trailing space is part of the label.
            Assert.EndsWith("Full ", Text(panel + ".Text_Increseval"));
        }
    }

    [Fact]
    public void HealthAndShieldPacksRefillToFiveThenShowFullForBothFighters()
    {
        // Both packs start at 0 for both fighters, set before Menu relaunches the game.
        foreach (string key in new[] { MyGamePrefs.Upgrade_HealthvalSuperMan, MyGamePrefs.Upgrade_ShieldvalSuperMan,
            MyGamePrefs.Upgrade_HealthvalSpider, MyGamePrefs.Upgrade_ShieldvalSpider }) PlayerPrefs.SetInt(key, 0);
        // 2000 coins are exactly four packs at 500.
        Menu(2000);
        Survival();
        foreach (var (cls, panel, buy, key) in new[] {
            ("Upgrade_HealthvalSuperMan", "Health", "Purchase_HealthVal", MyGamePrefs.Upgrade_HealthvalSuperMan),
            ("Upgrade_ShieldvalSuperMan", "Shield", "Purchase_ShieldVal", MyGamePrefs.Upgrade_ShieldvalSuperMan),
            ("Upgrade_HealthvalSpider", "Health", "Purchase_HealthVal", MyGamePrefs.Upgrade_HealthvalSpider),
            ("Upgrade_ShieldvalSpider", "Shield", "Purchase_ShieldVal", MyGamePrefs.Upgrade_ShieldvalSpider) })
        {
            if (cls == "Upgrade_HealthvalSpider") Do("tap UpgradeManager.SelectSpiderMan", "wait 1");
            Assert.Equal("0", Text(panel + ".Text_" + panel + "Value"));
            Assert.Equal("500", Text(panel + ".Text_Price" + panel));
            int coins = Coins;
            // The second buy comes with the pack already at 5: it costs nothing and the price
            // label reads "Full".
            On(cls, buy, "wait 1", Ok, buy, "wait 1");
            Assert.Equal(coins - 500, Coins);
            Assert.Equal(5, PlayerPrefs.GetInt(key));
            Assert.Equal("5", Text(panel + ".Text_" + panel + "Value"));
            Assert.Equal("Full", Text(panel + ".Text_Price" + panel));
        }
    }

    [Fact]
    public void BoughtStatsTakeEffectInTheFightersLevelOnly()
    {
        Menu(5000, 3);
        Tile(3);
        // Two punch levels, two health-up levels and one stamina level are bought, all on
        // SuperMan's screen.
        On("Upgrade_PunchvalSuperMan", "Purchase_PunchVal", "Purchase_PunchVal");
        On("Upgrade_HealthCharSuperMan", "Purchase_HealthUpgradeVal", "Purchase_HealthUpgradeVal");
        On("Upgrade_StaminaM", "Purchase_Stamina", "wait 1");
        // SuperMan's level 3 uses what was bought; Spider's level 2 does not.
        foreach (var (level, bar, damage, healthUp) in new[] { (3, 0.4f, 20f, 2f), (2, 0.2f, 10f, 0f) })
        {
            // Pausing and going home leaves the fight, and Tile(2) then opens Spider's screen.
            if (level == 2) { Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.BtnAct_Home", "wait 4", "tap MenuManager.CheckForTutorial"); Tile(2); }
            Do("tap MenuManager.LoadGame", "wait 8");
            AIChar_Handler ai = Object.FindObjectOfType<AIChar_Handler>();
            float health = ai.mf_Health;
            // Touches repeat until the enemy's health changes or ten have passed, so one hit is
            // measured.
            for (int i = 0; i < 10 && ai.mf_Health == health; i++) Do("touch 900 360", "wait 0.6");
            Assert.Equal(health - damage, ai.mf_Health);
            // Compared to three decimal places: 0.4 with the bought stamina, 0.2 without.
            Assert.Equal(bar, GameManager.myScript.PlayerStaminaBar.fillAmount, 3);
            Assert.Equal(healthUp, GameManager.myScript.PHealthUpval);
        }
    }

    [Fact]
    public void FromTheThirdLevelFailTheReminderTestsTheFightersOwnStamina()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM2, 5);
        Menu(0, 3);
        Tile(3);
        // Every third fail: fails 1-3 on SuperMan's level 3 (his stamina 0), 4-6 on Spider's level 2 (his stamina 5).
        for (int fail = 1; fail <= 6; fail++)
        {
            // Closing SuperMan's screen returns to the level list, where level 2 opens Spider's
            // screen for the fourth fight.
            if (fail == 4) Do("tap Tween_UpgradeM.Tween_Out", "wait 1", "tap LevelDetails.BtnAct_Level Level 2", "wait 1");
            Do("tap MenuManager.LoadGame", "wait 70", "tap GameManager.RajectedVideoLife", "wait 3");
            Assert.Contains("LevelFail", Open());
            // Fail 6 is also a third fail, but Spider's stamina at 5 keeps the reminder closed.
            Assert.Equal(fail == 3, Open().Contains("UpgradeReminder"));
            Do("tap GameManager.BtnAct_RetryLF", "wait 4");
        }
    }

    [Fact]
    public void CosmeticTabsOpenTheirScreensToPageBuyAndEquipForBothFighters()
    {
        Menu(10000);
        Survival();
        Do("tap Upgrade_HairBandM.PurchaseCheck_HairM");   // its buttons wait for the tab
        // The tap fails and is only logged, so the test goes on.
        Assert.Contains("no button for Upgrade_HairBandM.PurchaseCheck_HairM", Log.ToString());
        foreach (string form in new[] { "M", "M2" })
        {
            if (form == "M2") Do("tap UpgradeManager.SelectSpiderMan", "wait 1");
            foreach (var (ui, cls, buy, equip, key) in new[] {
                ("HairBand", "Upgrade_HairBand", "PurchaseCheck_HairM", "BtnAct_EquipHairM", "Upgrade_Hair"),
                ("Gloves", "Upgrade_Gloves", "PurchaseCheck_GloveM", "BtnAct_EquipGloveM", "Upgrade_Glove"),
                ("Shoe", "Upgrade_Shoe", "PurchaseCheck_GloveM", "BtnAct_EquipShoeM", "Upgrade_Shoe"),
                ("Tattoo", "Upgrade_Tattoo", "PurchaseCheck_GloveM", "BtnAct_EquipTattoM", "Upgrade_Tattoo") })
            {
                // The pref keys are read by field name through reflection: Upgrade_Hair with M
                // gives Upgrade_HairM, and _Sel is appended for the selection.
                string owned = (string)typeof(MyGamePrefs).GetField(key + form).GetValue(null);
                string sel = (string)typeof(MyGamePrefs).GetField(key + form + "_Sel").GetValue(null);
                int coins = Coins;
                Do("tap UpgradeManager.BtnAct_Upgrades " + ui + "_" + form, "wait 1");
                // Shoe, Tattoo and Gloves also buy through PurchaseCheck_GloveM. Each second item
                // costs 200, so eight buys take 1600 of the 10000.
                On(cls + form, Ok, "BtnAct_UpgradeNext", buy, "wait 1");
                Assert.Equal(coins - 200, Coins);
                Assert.Equal("110000", PlayerPrefs.GetString(owned));
                Assert.Equal(2, PlayerPrefs.GetInt(sel));
                Assert.Contains("UnlockedPopup", Open());
                // Back on the first, owned item, equipping sets _Sel to 1.
                On(cls + form, "BtnAct_UpgradePrev", equip);
                Assert.Equal(1, PlayerPrefs.GetInt(sel));
            }
        }
    }
}
