/*
 * Plays story levels through the menus and checks the fight itself. It covers the level start,
 * which strike each touch or swipe makes and what it takes off the AI, where AIs wait and when
 * they come in, and the win payout. It also covers death, resume, failure, the powers and packs,
 * and pause. Tests read health, positions and states from the scene's singletons
 * (AIChar_Generator, PlayerController, GameManager). Move retries a gesture that an AI's blow cut
 * short, so the damage checks see whole strikes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Story levels played from the menu: start, fight, AIs, win, lose and resume, powers, pause.</summary>
public class StoryTests : GameTest
{
    /// <summary>A relaunch with the tutorial done and the level open, then story mode, the level's tile, Play.</summary>
    void Play(int level, float wait, params (string key, int value)[] prefs)
    {
        // Tutorial and welcome are marked done, and the given prefs (upgrades, powers) are set
        // before the relaunch so the level reads them.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        PlayerPrefs.SetString(MyGamePrefs.IsWelcome, "Done");
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, level);
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        Relaunch();
        // Closes the daily bonus, then story mode, the tile and Play; wait is the time after Play,
        // 3 s to catch the theme intro, 8 s to be in the fight.
        Do("wait 3", "tap Tween_DailyBonus.Tween_Out", "tap MenuManager.CheckForTutorial", "wait 1", "tap MenuManager.Check_GameMode 0",
           "wait 1", "tap LevelDetails.BtnAct_Level Level " + level,
           "wait 1", "tap MenuManager.LoadGame", "wait " + wait);
    }

    /// <summary>
    /// The AI now fighting; the properties below read its health, the player's health and which
    /// side it stands on.
    /// </summary>
    static GameObject AI => AIChar_Generator.myScript.mg_CurrentAIChar;
    static float AIHealth => AI.GetComponent<AIChar_Handler>().mf_Health;
    static float Health => PlayerController.myScript.PlayerHealth;
    /// <summary>
    /// Positive x is right of the centre, where Punch touches at x 900; otherwise it touches at
    /// 300.
    /// </summary>
    static bool Right => AI.transform.position.x > 0;

    /// <summary>How far from the player the living AIs stand.</summary>
    static float[] Xs() => Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AIChar_Handler>())
        .Where(a => a != null && a.mf_Health > 0).Select(a => (float)Math.Round(Math.Abs(a.transform.position.x), 2)).ToArray();

    void Until(Func<bool> done, float seconds = 120f)
    {
        // Steps 0.25 s at a time until done holds or seconds pass (120 by default), then asserts,
        // so a timeout fails with the time waited.
        for (float t = 0; t < seconds && !done(); t += 0.25f) Do("wait 0.25");
        Assert.True(done(), "waited " + seconds + " s");
    }

    /// <summary>A finger down at (x1, y1) and up at (x2, y2) within two frames: a swipe quicker than the start's.</summary>
    void Quick(float x1, float y1, float x2, float y2)
    {
        // Start and end of the touch are fed with no wait between them; the 0.1 s after lets the
        // move begin.
        Input.Feed(TouchPhase.Began, x1, y1);
        Input.Feed(TouchPhase.Ended, x2, y2);
        Do("wait 0.1");
    }

    /// <summary>
    /// Touches the AI's side and waits 0.6 s for the strike.
    /// </summary>
    void Punch() { Do(Right ? "touch 900 360" : "touch 300 360", "wait 0.6"); }
    /// <summary>
    /// Punches until the current AI is replaced, at most 20 times.
    /// </summary>
    void Kill() { GameObject ai = AI; for (int i = 0; i < 20 && AI == ai; i++) Punch(); }
    /// <summary>
    /// Waits for zero health, then 1.5 s for the pages that follow.
    /// </summary>
    void Die() { Until(() => Health == 0); Do("wait 1.5"); }

    /// <summary>A gesture: the move it starts, and what it takes off the current AI (again if an AI's blow cut it short).</summary>
    void Move(string gesture, string move, float damage) { Move(() => Do(gesture), move, damage); }

    void Move(Action gesture, string move, float damage)
    {
        // At most three retries, and only when the damage is off and the player lost health
        // meanwhile; otherwise the checks run on the first try.
        for (int tries = 0; ; tries++)
        {
            float before = AIHealth, life = Health;
            gesture();
            // Read right after the gesture, before the 0.5 s wait lets the move end.
            string state = PlayerController.myScript.PlayerState.ToString();
            Do("wait 0.5");
            // Example: a kick worth 10 that took 0 while the player's health fell is tried again;
            // if health did not fall, a wrong damage fails at once.
            if (before - AIHealth != damage && Health < life && tries < 3) continue;
            Assert.StartsWith(move, state);
            Assert.Equal(damage, before - AIHealth);
            return;
        }
    }

    [Fact]
    public void LevelStartPlaysTheThemeIntroOnceThenTheLevelsFighterWithItsUpgrades()
    {
        // Level 5 with its theme intro unseen and stamina 4, punch 2 and jacket 3 prefs, checked
        // below against the active model, material and stamina bar.
        Play(5, 3f, (MyGamePrefs.Upgrade_StaminaM, 4), (MyGamePrefs.Upgrade_PunchvalSuperMan, 2), (MyGamePrefs.Upgrade_JacketsM_Sel, 3));
        Assert.Contains("open: ThemeName", Show());
        Assert.DoesNotContain("fighters:", Show());

        // After the intro the second player model is out, not the first, with the chosen jacket
        // and a full stamina bar.
        Do("wait 5");
        GameManager gm = GameManager.myScript;
        Assert.True(gm.Player_Male2.activeSelf && !gm.Player_Male.activeSelf);   // SuperMan
        Assert.Equal("SuperMan_Jacket2", UpgradeInGame.myScript.mg_SuperMan.GetComponent<SkinnedMeshRenderer>().material.name);
        Assert.Equal(1f, gm.PlayerStaminaBar.fillAmount, 3);
        Assert.Contains("Text_PlayerName=\"i-Man\", Text_Kills=\"0/3\"", Show());
        Assert.All(gm.Btn_SuperPowers, b => Assert.False(b.activeInHierarchy));   // the first power comes with the win
        Punch();
        // With punch upgrade 2 one punch takes 10 + 2 × 5 = 20.
        Assert.Equal(80f, AIHealth);   // 10 + 5 per punch upgrade

        // A retry restarts without the intro, which plays once; three kills then win and unlock
        // the first power.
        Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.BtnAct_RetryPause", "wait 2");
        Assert.DoesNotContain("ThemeName", Show());
        Assert.Contains("fighters: AI_", Show());
        for (int i = 0; i < 3; i++) Kill();
        Do("wait 3");
        Assert.Contains("PowerUnlocked_Punch", Show());
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps));
    }

    /// <summary>Every move towards an AI on the given side (five hits in a row first), and two away from it.</summary>
    void Strikes(bool right)
    {
        // near is the touch x on the AI's side, far the other; r picks the side letter of the move
        // names.
        string near = right ? "900" : "300", far = right ? "300" : "900", r = right ? "R" : "L";
        Move("touch " + near + " 360", "Puch_", 10);
        Move(right ? "swipe 600 360 900 360" : "swipe 900 360 600 360", "Kick_MidR1", 10);
        Move("swipe " + near + " 200 " + near + " 500", "UpperCut_" + r, 15);
        Move("swipe " + near + " 500 " + near + " 200", "MidUpperCut_" + r, 10);
        Assert.DoesNotContain("Text_Appre", Show());
        Move(right ? "swipe 600 200 900 500" : "swipe 900 200 600 500", "Kick_High" + r + "1", 15);
        // The praise shows on the fifth hit in a row, not the fourth.
        Assert.Matches("Text_Appre=.*\"Hit 5\"", Show());
        // Strikes away from the AI still start but take nothing; the closing low round kick takes
        // 10.
        Move("touch " + far + " 360", "Puch_", 0);
        Move(right ? "swipe 900 360 600 360" : "swipe 600 360 900 360", "Kick_MidR1", 0);
        Move(right ? "swipe 600 500 900 200" : "swipe 900 500 600 200", "LowKickRound_R1", 10);
    }

    [Fact]
    public void TouchesAndSwipesStrikeTowardsTheirSideAndHitStreaksShowPraiseAndStars()
    {
        // Level 12 with stamina and health upgrades; the first punch shows +10 and the hit
        // counter.
        Play(12, 8f, (MyGamePrefs.Upgrade_StaminaM, 5), (MyGamePrefs.Upgrade_HealthUpSuperMan, 2));
        bool right = Right;
        Move(right ? "touch 900 360" : "touch 300 360", "Puch_R1", 10);
        Assert.Contains("MainText(Clone)=\"+10\", MainText2(Clone)=\"Hit 1\"", Show());
        float near = right ? 900 : 300, far = right ? 300 : 900;
        Move(() => Quick(near, 360, 600, 360), "Kick_MidR1", 0);   // a quick swipe away is no punch too
        Move(() => Quick(far, 360, far, 361), "Puch_", 0);   // a tap that slips a pixel is a tap
        Do("wait 3");
        Strikes(right);
        // One full Strikes run earns a star; the second run, on the other side, makes two.
        Assert.Equal(1, GameManager.myScript.StarCount);

        // Punches through AIs, at most 80 times, until one stands on the other side, then waits up
        // to 5 s for it to reach the fight point 1.2 from the centre.
        for (int i = 0; i < 80 && Right == right; i++) Punch();
        Until(() => AI.transform.position.x == (right ? -1.2f : 1.2f), 5f);
        Strikes(!right);
        Assert.Equal(2, GameManager.myScript.StarCount);
    }

    [Fact]
    public void AIsWaitInTheirSlotsComeInTurnAndAttackAgainAndAgainLessHardWithUpgrades()
    {
        // Level 8 with upgrades on the second fighter; up to 20 s for three AIs to stand in the
        // slots 3, 4 and 5 from the centre.
        Play(8, 8f, (MyGamePrefs.Upgrade_StaminaM2, 3), (MyGamePrefs.Upgrade_HealthUpSpider, 2));
        Until(() => Xs().Count(x => x == 3f || x == 4f || x == 5f) == 3, 20f);   // the slots
        Assert.Equal(new[] { 1.2f }, Xs().Where(x => x < 3f));   // the fight point

        int blows = 0;
        // For 12 s, each drop in health is one blow; each must take 1 to 8, and the life bar must
        // show health out of 100.
        for (float life = Health, t = 0; t < 12; t += 0.25f, life = Health)
        {
            Do("wait 0.25");
            if (Health == life) continue;
            blows++;
            Assert.InRange(life - Health, 1f, 8f);   // 10 + 2 per AI power without the upgrades
            Assert.Equal(Health / 100f, GameManager.myScript.PlayerLifeBar.fillAmount, 3);
        }
        // Between 3 and 12 blows in those 12 s: the AI keeps attacking.
        Assert.InRange(blows, 3, 12);

        GameObject first = AI;
        Kill();
        Assert.Contains("Text_Kills=\"1/4\"", Show());
        // After the kill a new AI takes the fight point and two still wait beyond 2.
        Until(() => AI != first && Xs().Count(x => x == 1.2f) == 1, 10f);
        Assert.Equal(2, Xs().Count(x => x > 2f));
    }

    [Fact]
    public void KillsBringTheNextAIThenTheBossAndTheWinPaysSavesStarsAndOpensTheNextLevel()
    {
        // Level 10 with maxed punch and stamina on the second fighter.
        Play(10, 8f, (MyGamePrefs.Upgrade_PunchvalSpider, 5), (MyGamePrefs.Upgrade_StaminaM2, 5));
        int coins = Coins;
        Assert.DoesNotContain("BossBar", Show());
        Kill();
        // Steps 0.03 s at a time, up to 300 times, until the next AI is within 2.7 of the centre.
        for (int i = 0; i < 300 && Math.Abs(AI.transform.position.x) > 2.7f; i++) Do("wait 0.03");   // the next AI on its way in
        AIChar_Handler next = AI.GetComponent<AIChar_Handler>();
        // Punches it while it is still walking in and waits for it to be hit; 0.1 s later it has
        // not moved.
        Do(Right ? "touch 900 360" : "touch 300 360");
        for (int i = 0; i < 20 && !next.m_AIState.ToString().StartsWith("AI_Hit"); i++) Do("wait 0.03");
        float x = AI.transform.position.x;
        Do("wait 0.1");
        Assert.StartsWith("AI_Hit", next.m_AIState.ToString());   // it takes the blow where it stands
        Assert.Equal(x, AI.transform.position.x);
        // Up to 40 punches until the boss comes out after five kills, with its bar.
        for (int i = 0; i < 40 && !AI.GetComponent<AIChar_Handler>().mb_BossChar; i++) Punch();
        Assert.Contains("open: HUD, BossBar\ntexts: Text_PlayerName=\"Mr.Mask\", Text_Kills=\"5/5\"", Show());
        // Brings the boss to 35 health or less, schedules its punch a second ahead, then punches
        // until the game leaves play.
        for (int i = 0; i < 20 && AIHealth > 35; i++) Punch();
        AI.GetComponent<AIChar_Handler>().Invoke("Select_RandomPunch", 1f);   // as its crouch leaves a punch due
        for (int i = 0; i < 20 && GameManager.myScript.m_GameState == GameManager.e_GameState.GamePlay; i++) Punch();
        float life = Health;
        Do("wait 3");
        // Three stars and 1200 paid; LevelStars keeps one character per level, so level 10 is
        // index 9, and level 11 opens.
        Assert.Contains("open: LevelComplete, Star1, Star2, Star3\ntexts: Text_Rewards=\"1200\", Text_KilledEnemies=\"6\"", Show());
        Assert.Equal(coins + 1200, Coins);
        Assert.Equal(life, Health);   // a dead AI strikes no more
        Assert.Equal('3', PlayerPrefs.GetString(MyGamePrefs.LevelStars)[9]);
        Assert.Equal(11, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));

        // Doubling pays 1200 more for 2400 and hides the button; a second tap adds nothing.
        Do("tap GameManager.OnBtnClick Btn_DbleReward", "wait 1");
        Assert.Contains("coins: " + (coins + 2400) + "\nopen: LevelComplete, Star1, Star2, Star3\ntexts: Text_Rewards=\"2400\"", Show());
        Assert.False(GameManager.myScript.BtnDoubleReward.activeSelf);
        Do("tap GameManager.OnBtnClick Btn_DbleReward", "wait 1");
        Assert.Equal(coins + 2400, Coins);

        // After level 10 comes the share popup; level 11's tile leads to the fighter's upgrade
        // page.
        Do("tap GameManager.BtnAct_Next", "wait 1");
        Assert.Contains("SharePopup", Show());   // on the share levels
        Do("tap GameManager.OnBtnClick Btn_ShareCancel", "wait 3");
        Assert.Contains("open: LevelSelect", Show());
        Do("tap LevelDetails.BtnAct_Level Level 11", "wait 1");
        Assert.Contains("UpgradeSuperMan", Show());
    }

    [Fact]
    public void ADeathOffersAVideoResumeThatCountsDownAndFightsOnAndASecondDeathFailsTheLevel()
    {
        // Level 8 without upgrades: one kill, then a death that pays nothing.
        Play(8, 8f);
        Kill();
        int coins = Coins;
        Die();
        Assert.Contains("open: HUD, ResumePopup", Show());
        Assert.Equal(coins, Coins);

        // The video resume brings back 50 health and a countdown of 3, 2, 1, Fight! in 1.5 s
        // steps, after which the AI strikes again.
        Do("tap GameManager.OnBtnClick Btn_WatchVideoResume", "wait 0.5");
        Assert.Contains("open: HUD, Countdown\ntexts: Text_PlayerName=\"Mr.Mask\", Text_Kills=\"1/4\", Text_Count0=\"3\"", Show());
        Assert.Equal(50f, Health);
        foreach (string n in new[] { "2", "1", "Fight!" })
        {
            Do("wait 1.5");
            Assert.Contains("=\"" + n + "\"", Show());
        }
        Until(() => Health < 50f, 10f);

        // A second death goes straight to the fail page, paying 50 for the one kill.
        Die();
        Do("wait 1");
        Assert.Contains("open: LevelFail\ntexts: Text_RewardsLF=\"50\", Text_KilledEnemiesLF=\"1\"", Show());
        Assert.Equal(coins + 50, Coins);
    }

    [Fact]
    public void NoThanksFailsTheLevelWhoseButtonsLeadToTheUpgradesAndHomeAndEveryThirdFailReminds()
    {
        // Level 1: one kill before the first fail and none in later runs, so the three fails pay
        // 50 in all.
        Play(1, 8f);
        Kill();
        int coins = Coins;
        // Each round dies, declines the video and presses one fail button; the reminder shows only
        // on the third fail, the Home round.
        foreach (string button in new[] { "RetryLF", "UpgradeLF", "Home" })
        {
            Die();
            Do("tap GameManager.RajectedVideoLife", "wait 2");
            Assert.Contains("open: LevelFail", Show());
            Assert.Equal(button == "Home", Show().Contains("UpgradeReminder"));
            Do("tap GameManager.BtnAct_" + button, "wait 3");
            Assert.Contains(button == "Home" ? "open: MainMenu" : "open: UpgradeSpider", Show());
            // Retry and Upgrade both open the upgrade page; LoadGame starts the level again for
            // the next round.
            if (button != "Home") Do("tap MenuManager.LoadGame", "wait 3");
        }
        // Splitting on the marker gives one piece more than its count, so 3 fails make 4 pieces.
        Assert.Equal(3, Log.ToString().Split("Ads State::LevelFailed").Length - 1);   // one level-fail ad a fail
        Assert.Equal(coins + 50, Coins);
    }

    [Fact]
    public void PowersFillStrikeAndRefillAndHealthAndShieldPacksHelpOnce()
    {
        // Level 13 with three health and three shield packs and all three powers unlocked.
        Play(13, 8f, (MyGamePrefs.Upgrade_HealthvalSpider, 3), (MyGamePrefs.Upgrade_ShieldvalSpider, 3),
            (MyGamePrefs.Upgrade_StaminaM2, 3), (MyGamePrefs.Upgrade_HealthUpSpider, 2), (MyGamePrefs.UnlockedPowerUps, 3));
        Do("tap GameManager.FillHealth");   // only at half health or below
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSpider));
        GameObject[] buttons = GameManager.myScript.Btn_SuperPowers;
        Assert.All(buttons, b => Assert.True(b.activeInHierarchy));
        SuperPower punch = buttons[0].GetComponent<SuperPower>();
        // The punch power starts partly filled.
        Assert.InRange(punch.FillRed.fillAmount, 0.01f, 0.99f);

        string[] taps = { "PuchR1", "AxeKick", "FootBazo" };
        for (int i = 0; i < 3; i++)
        {
            SuperPower power = buttons[i].GetComponent<SuperPower>();
            // Each power fills within 12 s; its strike comes right after an AI blow.
            Until(() => power.Is_PowerPuch || power.Is_AxeKick || power.Is_FootBazo, 12f);
            Assert.Equal(1f, power.FillRed.fillAmount);
            Punch();
            Do("wait 2");
            AIChar_Handler ai = AI.GetComponent<AIChar_Handler>();
            float before = ai.mf_Health, hurt = Health;
            Until(() => Health < hurt, 10f);   // right after a blow, so that the next one does not cut the move short
            // The tap name maps to the state: PuchR1 gives Special_PunchR1.
            Do("tap PlayArea_Controller.SpecialPlayerAttack_" + taps[i]);
            Assert.Equal("Special_" + taps[i].Replace("Puch", "Punch"), PlayerController.myScript.PlayerState.ToString());
            Do("wait 0.5");
            // A power strike takes 101 or all that is left: at 60 health it takes 60.
            Assert.Equal(Math.Min(before, 101f), before - ai.mf_Health);
            Assert.False(power.Is_PowerPuch || power.Is_AxeKick || power.Is_FootBazo);
            // Used, the power empties, and the punch power then fills again.
            Assert.True(power.FillRed.fillAmount < 0.1f);
        }
        Until(() => punch.Is_PowerPuch, 10f);   // filled again

        // At 50 health or below a health pack adds 50, is used up, and its button hides.
        Until(() => Health <= 50f);
        float life = Health;
        Do("tap GameManager.FillHealth");
        Assert.Equal(life + 50f, Health);
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSpider));
        Assert.False(GameManager.myScript.mg_HealthBtn.activeSelf);   // once a level

        // The shield uses one pack; no damage gets through for 5 s, it is gone by 10.5 s, and
        // blows land again.
        Do("tap GameManager.ApplyShield");
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSpider));
        Assert.True(PlayerController.myScript.mg_ShieldEffect.activeSelf);
        life = Health;
        Do("wait 5");
        Assert.Equal(life, Health);
        Do("wait 5.5");
        Assert.False(PlayerController.myScript.mg_ShieldEffect.activeSelf);
        Until(() => Health < life, 10f);
    }

    [Fact]
    public void PauseStopsTheFightUntilResumedRetryRestartsTheLevelAndHomeGoesToTheMenu()
    {
        // Level 1 has two AIs; one is killed before pausing.
        Play(1, 8f);
        Kill();
        // Next is not on the pause page, so the tap finds no button.
        Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.BtnAct_Next");
        Assert.Contains("no button for GameManager.BtnAct_Next", Log.ToString());
        string paused = Show();
        Assert.Contains("open: HUD, PausePage", paused);
        // 20 s and a touch change nothing shown while paused.
        Do("wait 20", "touch 900 360", "wait 1");
        Assert.Equal(paused, Show());   // time stands

        Do("tap GameManager.BtnAct_PauseOut");
        float life = Health;
        Until(() => Health < life, 10f);
        Assert.Contains("open: HUD\ntexts: Text_PlayerName=\"Mr.Mask\", Text_Kills=\"1/2\"", Show());

        // Retry resets the kills to 0 and health to 100; Home returns to the menu with 100 coins.
        Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.BtnAct_RetryPause", "wait 2");
        Assert.Contains("open: HUD\ntexts: Text_PlayerName=\"Mr.Mask\", Text_Kills=\"0/2\"\nplayer: health=100", Show());

        Do("tap GameManager.BtnAct_PauseIn", "tap GameManager.BtnAct_Home", "wait 2");
        Assert.Contains("scene: Menu\ncoins: 100\nopen: MainMenu", Show());
    }
}
