/*
 * Plays survival, timer attack and the tutorial end to end: Play marks the tutorial done,
 * relaunches and picks a mode, LoadGame builds the fight scene, and Fight taps toward whichever AI
 * is current until a kill target is reached or play stops. WaitFor polls the printed screen for a
 * panel. The checks read prefs, coins, the log and live objects; level complete pays 100 coins per
 * kill in both modes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Survival, timer attack and the tutorial, played from the start through the scene builders.</summary>
public class ModeTests : GameTest
{
    /// <summary>Taps on the side where the current AI stands until the kill count reaches <paramref name="kills"/>
    /// or the fight stops (with heal, presses the health button at half health); returns the AIs met.</summary>
    List<GameObject> Fight(int kills, bool heal = false)
    {
        // Each AI is kept once, in the order it appeared.
        var met = new List<GameObject>();
        // The 2000-step cap ends a fight that never reaches the kill count; leaving GamePlay, for
        // a popup or the end screen, also stops it.
        for (int i = 0; i < 2000 && GameManager.myScript.iKilledCount < kills && GameManager.myScript.m_GameState == GameManager.e_GameState.GamePlay; i++)
        {
            GameObject ai = AIChar_Generator.myScript.mg_CurrentAIChar;
            if (!met.Contains(ai)) met.Add(ai);
            if (heal && PlayerController.myScript.PlayerHealth <= 50) Do("tap GameManager.FillHealth");
            // A touch at x 900 lands on the right half and 300 on the left, chosen by the side of
            // the AI's x, with 0.3 seconds per blow.
            Do(ai.transform.position.x > 0 ? "touch 900 360" : "touch 300 360", "wait 0.3");
        }
        return met;
    }

    void WaitFor(string shown)
    {
        // Up to 100 one-second waits; the assert then reports the screen if the text never
        // appeared.
        for (int i = 0; i < 100 && !Show().Contains(shown); i++) Do("wait 1");
        Assert.Contains(shown, Show());
    }

    void Play(int mode)
    {
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        Relaunch();
        // With the tutorial done the tap opens the mode select, and the mode index is passed as
        // the tap's argument.
        Do("wait 3", "tap MenuManager.CheckForTutorial", "wait 1", "tap MenuManager.Check_GameMode " + mode, "wait 1");
    }

    [Fact]
    public void SurvivalRunsEndlessAIsWithBossesUntilTheRunEndsOnLevelComplete()
    {
        // Punch and stamina at level 5 let the fighter win its fights.
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 5);
        Play(1);
        Do("tap UpgradeManager.SelectSuperMan", "wait 1", "tap MenuManager.LoadGame", "wait 6");
        Assert.Equal("F_Theme_4", SceneManager.GetActiveScene().name);
        Assert.True(GameManager.myScript.Player_Male2.activeSelf);
        Assert.False(GameManager.myScript.Player_Male.activeSelf);
        Assert.Same(GameManager.myScript.Player_Male2, CameraSlideFollow.myScript.TargetObj);

        // Six different AIs are met, and only the fifth is a boss.
        List<GameObject> met = Fight(6);
        Assert.Equal(6, met.Count);
        for (int i = 0; i < 6; i++) Assert.Equal(i == 4, met[i].name.StartsWith("AI_Boss"));
        Assert.Contains("Text_Kills=\"6\"", Show());

        WaitFor("ResumePopup");
        int coins = Coins;
        // Declining the video life ends the run at level complete: 6 kills × 100 = 600 coins.
        Do("tap GameManager.RajectedVideoLife", "wait 3");
        Assert.Contains("LevelComplete", Show());
        Assert.Contains("Text_Rewards=\"600\"", Show());
        Assert.Equal(coins + 600, Coins);
        // Survival leaves level progress alone: all 30 stars stay 0 and one level stays unlocked.
        Assert.Equal(new string('0', 30), PlayerPrefs.GetString(MyGamePrefs.LevelStars));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));

        // Retry reloads the same scene with kills back at 0 and the same fighter.
        Do("tap GameManager.BtnAct_RetryLC", "wait 3");
        Assert.Equal("F_Theme_4", SceneManager.GetActiveScene().name);
        Assert.Contains("Text_Kills=\"0\"", Show());
        Assert.True(GameManager.myScript.Player_Male2.activeSelf);
        Fight(1);
        WaitFor("ResumePopup");
        Do("tap GameManager.RajectedVideoLife", "wait 3", "tap GameManager.BtnAct_Next", "wait 3");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("ModeSelect", Show());
    }

    [Fact]
    public void TimerAttackCountsDownOnlyWhileFightingAndEndsAtZero()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_PunchvalSuperMan, 5);
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 5);
        Play(2);
        int coins = Coins;
        Do("tap MenuManager.LoadGame", "wait 6");
        Assert.Contains("Timer", Show());
        Assert.Contains("Text_Timer=\"1:00\"", Show());

        // A kill target that is never met lets only the timer stop the fight; healing keeps the
        // player alive, so 0:00 with health above 0 shows time ended it.
        Fight(1000, true);
        Assert.Contains("Text_Timer=\"0:00\"", Show());
        Assert.True(PlayerController.myScript.PlayerHealth > 0);
        WaitFor("ResumePopup");
        // Five more seconds at the popup leave the timer at 0:00.
        Do("wait 5");
        Assert.Contains("Text_Timer=\"0:00\"", Show());

        // A watched video gives 30 seconds and a countdown; the timer holds at 0:30 through the
        // countdown and is at 0:29 once it closes.
        Do("tap GameManager.OnBtnClick Btn_WatchVideoResume", "wait 4");
        Assert.Contains("Countdown", Show());
        Assert.Contains("Text_Timer=\"0:30\"", Show());
        Do("wait 3.5");
        Assert.DoesNotContain("Countdown", Show());
        Assert.Contains("Text_Timer=\"0:29\"", Show());

        Fight(1000, true);
        Assert.Contains("Text_Timer=\"0:00\"", Show());
        int kills = GameManager.myScript.iKilledCount;
        Do("wait 3");
        Assert.Contains("LevelComplete", Show());
        // Kills from both rounds count: reward and coin gain are both kills × 100.
        Assert.Contains("Text_Rewards=\"" + kills * 100 + "\"", Show());
        Assert.Equal(coins + kills * 100, Coins);
    }

    [Fact]
    public void TimerAttackIsFoughtBySuperManWithHisUpgrades()
    {
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 300);
        Play(2);
        // The 300 coins buy one punch upgrade; its popup is closed, the game loaded and one
        // right-side blow struck, whose floating text reads +15.
        Do("tap Upgrade_PunchvalSuperMan.Purchase_PunchVal", "wait 1", "tap Tween_UnlckUpgrade.Tween_Out",
           "tap MenuManager.LoadGame", "wait 8", "touch 900 360", "wait 0.3");
        Assert.Contains("Text_PlayerName=\"i-Man\"", Show());
        Assert.Contains("MainText(Clone)=\"+15\"", Show());
    }

    [Fact]
    public void SurvivalIsFoughtShownAndEquippedByThePickedFighter()
    {
        Play(1);
        Do("tap UpgradeManager.SelectSuperMan", "wait 1", "tap MenuManager.LoadGame", "wait 6");
        Assert.Contains("Text_PlayerName=\"i-Man\"", Show());
        // No taps: the AIs hit the player until health is 50 or less, for at most 200 half-second
        // waits.
        for (int i = 0; i < 200 && PlayerController.myScript.PlayerHealth > 50; i++) Do("wait 0.5");
        Do("tap GameManager.FillHealth");
        // Only the picked fighter's count changes: SuperMan's health reads 2 while Spider's reads
        // 3.
        Assert.Equal((2, 3), (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSuperMan), PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSpider)));
        WaitFor("ResumePopup");
        Do("tap GameManager.RajectedVideoLife", "wait 3");
        Assert.True(Tween_LC.myScript.Players[0].activeSelf);   // SuperMan's end-screen model

        PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, 3);   // a SuperMan level
        Play(1);
        // Spider is picked even on a SuperMan level, and the shield use is counted on Spider's
        // value.
        Do("tap UpgradeManager.SelectSpiderMan", "wait 1", "tap MenuManager.LoadGame", "wait 6", "tap GameManager.ApplyShield");
        Assert.Contains("Text_PlayerName=\"Mr.Mask\"", Show());
        Assert.Equal((2, 3), (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSpider), PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan)));
    }

    [Fact]
    public void TutorialTeachesEachMoveThenTheButtonsAndOpensTheModeSelect()
    {
        // The welcome popup is dismissed, then the tutorial is started and given seven seconds to
        // load.
        Do("wait 3", "tap Tween_Welcome.Tween_Out", "wait 2", "tap MenuManager.CheckForTutorial", "wait 7");
        // Pairs of a hint and the move that answers it; right-side moves are made at x above 600
        // and left-side ones below.
        string[] steps =
        {
            "Hint_TapRight", "touch 900 360", "Hint_SwipeRight", "swipe 800 360 1100 360",
            "Hint_SwipeRightUpCorner", "swipe 800 300 1100 600", "Hint_SwipeUpRight", "swipe 900 200 900 600",
            "Hint_SwipeDownRight", "swipe 900 600 900 200", "Hint_SwipeRightDownCorner", "swipe 800 600 1100 300",
            "Hint_TapLeft", "touch 300 360", "Hint_SwipeLeft", "swipe 500 360 200 360",
            "Hint_SwipeLeftUpCorner", "swipe 500 300 200 600", "Hint_SwipeUpLeft", "swipe 300 200 300 600",
            "Hint_SwipeDownLeft", "swipe 300 600 300 200", "Hint_SwipeLeftDownCorner", "swipe 500 600 200 300",
        };
        for (int i = 0; i < steps.Length; i += 2)
        {
            // The trailing "\n" means the hint ends the open line, so only the HUD and that hint
            // are on screen.
            Assert.Contains("open: HUD, " + steps[i] + "\n", Show());
            // The six right-side moves have downed the first AI: 1 of 2.
            if (i == 12) Assert.Contains("Text_Kills=\"1/2\"", Show());
            // At the first hint a tap on the wrong side leaves the same hint shown, so a wrong
            // move does not advance.
            if (i == 0) Do("touch 300 360", "wait 1.5");
            Assert.Contains("open: HUD, " + steps[i] + "\n", Show());
            Do(steps[i + 1], "wait 1.5");
        }
        Assert.Contains("Text_Kills=\"2/2\"", Show());
        // Both AIs down, the health button hint shows, then the shield hint three seconds later;
        // OK opens the done screen.
        Assert.Contains("Hint_HealthBtn", Show());
        Do("wait 3");
        Assert.Contains("Hint_ShieldBtn", Show());
        Do("tap TutorialManager.Btn_OK", "wait 1");
        Assert.Contains("TutorialDone", Show());
        // Leaving the tutorial returns to the mode select and pays the daily bonus.
        Do("tap GameManager.BtnAct_TutDone", "wait 3");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("ModeSelect", Show());
        Assert.Contains("Daily Bonus", Log.ToString());

        Relaunch();
        // After a relaunch the tap stays in the Menu scene: the tutorial is not played again.
        Do("wait 3", "tap MenuManager.CheckForTutorial", "wait 3");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
