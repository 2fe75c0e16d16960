/*
 * Builds a theme scene (F_Theme_1 .. F_Theme_6) in code, as its scene file would: the game's
 * managers with their references, the three player rigs (inactive until GameManager picks one),
 * the prefab templates (AI fighters, tutorial fighter, bosses, hit effects: active objects under
 * an inactive holder, so clones come out active while the templates never run), the 30 levels'
 * data (inactive), the cameras, and the UI panels with the Tween_* components that open them.
 * Every panel starts hidden; `show` lists it by name when it is open (see the names below).
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class ThemeScene
{
    public static void Build()
    {
        // The active scene's name is read once and used twice: to decide whether this theme gets a
        // Water object, and as the text of the ThemeName panel that the intro handler shows.
        string scene = SceneManager.GetActiveScene().name;

        // ---- World: players, spawn points, prefab templates, cameras
        GameObject male = Player("Player_Male", out GameObject spiderBody);     // Spider ("Jack")
        GameObject female = Player("Player_Female", out _);                  // Lara (unreachable)
        // Only the first and third rigs hand back their suit body, which UpgradeInGame later
        // receives as mg_SpiderMan and mg_SuperMan; the female rig's body is discarded.
        GameObject male2 = Player("Player_Male2", out GameObject superBody);    // SuperMan ("Randy")
        // Both spawn points are root objects, so their local x of -6 and 6 is also their world x;
        // GameManager receives them as mg_LeftPos and mg_RightPos.
        GameObject leftPos = At("AI_LeftPos", null, -6f), rightPos = At("AI_RightPos", null, 6f);
        // Only the scene whose name equals entry 3 of MyGamePrefs.Themes gets a Water object, and
        // its tag "Theme4Water" is the only thing set on it.
        if (scene == MyGamePrefs.Themes[3]) SceneParts.Obj("Water").tag = "Theme4Water";
        // Lights starts switched off and has no other use here than being handed to the intro
        // handler as mg_Lights.
        GameObject lights = SceneParts.Obj("Lights", null, false);

        GameObject prefabs = SceneParts.Obj("Prefabs", null, false);
        GameObject[] fighters =
        {
            AIFighter("AI_Fighter1", prefabs, 100f, 1, false, AIChar_Handler.e_DefaultState.Punch),
            AIFighter("AI_Fighter2", prefabs, 100f, 1, false, AIChar_Handler.e_DefaultState.Kick),
            AIFighter("AI_Fighter3", prefabs, 120f, 2, false, AIChar_Handler.e_DefaultState.None),
        };
        // The tutorial fighter is wrapped in a one-element array because
        // AIPrefab_Handler.mg_TutoChar takes an array like the other prefab lists.
        GameObject[] tutorial = { AIFighter("AI_Tutorial", prefabs, 100f, 1, false, AIChar_Handler.e_DefaultState.None) };
        // Bosses scale with their index: AI_Boss1 has 200 health and power 3, AI_Boss2 has 250 and
        // 4, AI_Boss3 has 300 and 5. All three open with a punch.
        GameObject[] bosses = SceneParts.Many(3, i => AIFighter("AI_Boss" + (i + 1), prefabs, 200f + 50f * i, 3 + i, true, AIChar_Handler.e_DefaultState.Punch));
        // The hit effects sit under the same inactive holder as the fighters, so GameManager gets
        // templates that never play on their own.
        GameObject playerFx = HitFx("PlayerHitFX", prefabs), aiFx = HitFx("AIHitFX", prefabs);

        // The intro camera is inactive, so its Animator, ThemeIntro_Handler and IntroCamStart do
        // nothing until something such as GameManager, which receives it as IntroCam, switches it
        // on.
        GameObject introCam = SceneParts.Obj("IntroCam", null, false);
        introCam.AddComponent<Camera>();
        introCam.AddComponent<Animator>().controller = Animations.IntroCam;
        ThemeIntro_Handler intro = introCam.AddComponent<ThemeIntro_Handler>();
        introCam.AddComponent<IntroCamStart>();

        // The gameplay camera hangs three levels deep: CameraSlideFollow, then the inactive
        // GamePlayCam pivot, then CameraArm, then MainCamera. The follower moves the pivot, and
        // the camera keeps its offset of 1.5 up and 6 back.
        CameraSlideFollow follow = SceneParts.Comp<CameraSlideFollow>("CameraSlideFollow");
        GameObject gameCam = SceneParts.Obj("GamePlayCam", follow.gameObject, false);
        Camera cam = SceneParts.Comp<Camera>("MainCamera", SceneParts.Obj("CameraArm", gameCam));
        cam.transform.localPosition = new Vector3(0f, 1.5f, -6f);
        follow.Pivot = gameCam;
        follow.MyCamera = cam.gameObject;

        // ---- UI
        GameObject canvas = SceneParts.Obj("GameCanvas");

        // The HUD is parented to the HUDFade image rather than to the Tween_PlayArea object, so
        // while that fade is inactive the HUD and everything on it are inactive in the hierarchy
        // too.
        Tween_PlayArea playArea = SceneParts.Comp<Tween_PlayArea>("Tween_PlayArea", canvas);
        playArea.BlackAlpha = SceneParts.Fade("HUDFade", playArea.gameObject);
        GameObject hud = SceneParts.Panel("HUD", playArea.BlackAlpha);
        playArea.Btns = new[] { hud };
        // Pause is the only HUD button visible from the start; Skip, Health and Shield begin
        // switched off and are wired further down to the tutorial popup and to GameManager.
        playArea.BtnPause = SceneParts.Button("BtnPause", hud);
        playArea.BtnSkip = SceneParts.Button("BtnSkip", hud, false);
        playArea.Btn_Health = SceneParts.Button("Btn_Health", hud, false);
        playArea.Btn_Shield = SceneParts.Button("Btn_Shield", hud, false);
        // The crouch button's press and release (an event trigger in the scene file).
        GameObject crouch = SceneParts.Button("Btn_Crouch", hud), stand = SceneParts.Button("Btn_Crouch_Release", hud);
        // These HUD pieces are created now but only reach their owners later: the icon and name go
        // to PlayArea_Controller, and the three bars go to GameManager.
        Image icon = SceneParts.Image("PlayerIcon", hud);
        Text playerName = SceneParts.Text("Text_PlayerName", hud);
        Image life = SceneParts.Image("PlayerLifeBar", hud), lifeRed = SceneParts.Image("PlayerLifeBarRed", hud), stamina = SceneParts.Image("PlayerStaminaBar", hud);
        GameObject pageTexts = SceneParts.Obj("Page_Texts", hud);
        Text kills = SceneParts.Text("Text_Kills", pageTexts), hudCoins = SceneParts.Text("Text_Coins", pageTexts);
        // Text_Appre starts at scale 0 and GameManager receives its GameObject, not the Text.
        Text appre = SceneParts.Text("Text_Appre", pageTexts);
        appre.transform.localScale = Vector3.zero;
        // The power buttons start inactive, and their order is relied on twice: the attack names
        // wired below use indices 0 to 2, and GameManager gets the whole array as Btn_SuperPowers.
        GameObject[] powers =
        {
            Power("Power_Punch", hud, SuperPower.Powers.PowerPunch),
            Power("Power_AxeKick", hud, SuperPower.Powers.AxeKick),
            Power("Power_FootBazo", hud, SuperPower.Powers.FootBazo),
        };
        // Timer and BossBar are pages, so they start inactive and are switched on rather than
        // scaled; PlayArea_Controller receives both as Panel_Timer and Panel_BossBar.
        GameObject timerPanel = SceneParts.Page("Timer", hud);
        timerPanel.AddComponent<TimerScript>().Text_Timer = SceneParts.Text("Text_Timer", timerPanel);
        GameObject bossBar = SceneParts.Page("BossBar", hud);
        bossBar.AddComponent<LifeBarBoss>();
        // The boss life image is not given to LifeBarBoss here; AIChar_Generator receives it as
        // im_HealthBar.
        Image bossLife = SceneParts.Image("BossLife", bossBar);

        GameObject pause = SceneParts.Page("PausePage", canvas);
        // The three pause buttons are wired by index to BtnAct_PauseOut, BtnAct_Home and
        // BtnAct_RetryPause, so reordering this array changes what each one does.
        GameObject[] pauseBtns = { SceneParts.Button("Btn_Resume", pause), SceneParts.Button("Btn_Home", pause), SceneParts.Button("Btn_Retry", pause) };
        // The unlock-levels button is wired through GameManager.OnBtnClick with its own name as
        // the argument.
        GameObject unlockLevels = SceneParts.Button("Btn_UnlckLevels", pause);

        // The countdown holder starts inactive, with a scale-0 background panel and four texts
        // whose indices match the strings: 0 shows "3" and 3 shows "Fight!". Each text is also
        // switched off on its own, so turning the holder on reveals none of them.
        GameObject countObj = SceneParts.Obj("CountObj", canvas, false);
        Counting counting = countObj.AddComponent<Counting>();
        counting.BG = SceneParts.Panel("Countdown", countObj);
        string[] counts = { "3", "2", "1", "Fight!" };
        counting.Text_Count = SceneParts.Many(4, i => SceneParts.Text("Text_Count" + i, countObj, counts[i]));
        foreach (Text t in counting.Text_Count) t.gameObject.SetActive(false);

        Tween_LC lc = SceneParts.Comp<Tween_LC>("Tween_LC", canvas);
        // Level complete has two fades, but only the first one holds the panel; the second has no
        // children.
        lc.BlackAlpha = SceneParts.Fade("LCFade", lc.gameObject);
        lc.BlackAlpha2 = SceneParts.Fade("LCFade2", lc.gameObject);
        GameObject lcPanel = SceneParts.Panel("LevelComplete", lc.BlackAlpha);
        lc.Btns = new[] { lcPanel };
        Text rewards = SceneParts.Text("Text_Rewards", lcPanel), killed = SceneParts.Text("Text_KilledEnemies", lcPanel), lcCoins = SceneParts.Text("Text_CoinsLC", lcPanel);
        // The three stars are panels (scale 0, listed by show), and all of them get a placeholder
        // sprite with the same name "Star". GameManager receives the array as Stars.
        GameObject[] stars = SceneParts.Many(3, i => SceneParts.Panel("Star" + (i + 1), lcPanel));
        foreach (GameObject s in stars) s.AddComponent<Image>().sprite = SceneParts.Sprite("Star");
        GameObject doubleReward = SceneParts.Button("Btn_DbleReward", lcPanel);
        // Only indices 5 and 6 (Next and RetryLC) get dedicated GameManager calls; indices 0 to 4
        // all go through OnBtnClick with their names, via the Take(5) at the end of Build.
        GameObject[] lcBtns = { doubleReward, SceneParts.Button("Btn_FBShare", lcPanel), SceneParts.Button("Btn_FBLike", lcPanel), SceneParts.Button("Btn_MG", lcPanel),
            SceneParts.Button("Btn_WatchVideo", lcPanel), SceneParts.Button("Btn_Next", lcPanel), SceneParts.Button("Btn_RetryLC", lcPanel) };
        // At places the holder at x 0, and the next line moves it to 10 units below the origin.
        lc.Obj3d = At("LC_Obj3d", null, 0f);
        lc.Obj3d.transform.localPosition = new Vector3(0f, -10f, 0f);
        string[] lcModels = { "LC_SuperMan", "LC_Lara", "LC_Spider" };
        // The display models are indexed 0 SuperMan, 1 Lara, 2 Spider. This is not the order in
        // which the player rigs are built, so any code that picks from lc.Players must use these
        // indices.
        lc.Players = SceneParts.Many(3, i => ShowModel(lcModels[i], lc.Obj3d));

        Tween_LF lf = SceneParts.Comp<Tween_LF>("Tween_LF", canvas);
        lf.BlackAlpha = SceneParts.Fade("LFFade", lf.gameObject);
        lf.BlackAlpha2 = SceneParts.Fade("LFFade2", lf.gameObject);
        GameObject lfPanel = SceneParts.Panel("LevelFail", lf.BlackAlpha);
        lf.Btns = new[] { lfPanel };
        Text rewardsLF = SceneParts.Text("Text_RewardsLF", lfPanel), killedLF = SceneParts.Text("Text_KilledEnemiesLF", lfPanel), lfCoins = SceneParts.Text("Text_CoinsLF", lfPanel);
        // The level-fail buttons map by index to BtnAct_RetryLF, BtnAct_UpgradeLF and BtnAct_Home.
        // The home button shares its name with the pause page's one, which is harmless because
        // neither goes through OnBtnClick.
        GameObject[] lfBtns = { SceneParts.Button("Btn_RetryLF", lfPanel), SceneParts.Button("Btn_UpgradeLF", lfPanel), SceneParts.Button("Btn_Home", lfPanel) };

        Tween_GameResumeLife resume = SceneParts.Comp<Tween_GameResumeLife>("Tween_GameResumeLife", canvas);
        resume.BlackAlpha = SceneParts.Fade("ResumeFade", resume.gameObject);
        resume.Panel = SceneParts.Panel("ResumePopup", resume.BlackAlpha);
        // Index 0 (watch video) goes through OnBtnClick by name, and index 1 (no thanks) calls
        // GameManager.RajectedVideoLife.
        GameObject[] resumeBtns = { SceneParts.Button("Btn_WatchVideoResume", resume.Panel), SceneParts.Button("Btn_NoThanks", resume.Panel) };

        Tween_RatePopUp rate = SceneParts.Comp<Tween_RatePopUp>("Tween_RatePopUp", canvas);
        rate.BlackAlpha = SceneParts.Fade("RateFade", rate.gameObject);
        rate.Btns = new[] { SceneParts.Panel("RatePopup", rate.BlackAlpha) };
        // The rate and share popups keep a text that GameManager receives, and their two buttons
        // each report to OnBtnClick by name.
        Text rateText = SceneParts.Text("Text_Rate", rate.Btns[0]);
        GameObject[] rateBtns = { SceneParts.Button("Btn_RateSuccess", rate.Btns[0]), SceneParts.Button("Btn_RateCancel", rate.Btns[0]) };
        Tween_SharePopUp share = SceneParts.Comp<Tween_SharePopUp>("Tween_SharePopUp", canvas);
        share.BlackAlpha = SceneParts.Fade("ShareFade", share.gameObject);
        share.Btns = new[] { SceneParts.Panel("SharePopup", share.BlackAlpha) };
        Text shareText = SceneParts.Text("Text_Share", share.Btns[0]);
        GameObject[] shareBtns = { SceneParts.Button("Btn_ShareSuccess", share.Btns[0]), SceneParts.Button("Btn_ShareCancel", share.Btns[0]) };
        Tween_LaraPopUp lara = SceneParts.Comp<Tween_LaraPopUp>("Tween_LaraPopUp", canvas);
        lara.BlackAlpha = SceneParts.Fade("LaraFade", lara.gameObject);
        lara.Btns = new[] { SceneParts.Panel("LaraPopup", lara.BlackAlpha) };
        // Lara's popup closes itself: its OK button calls Tween_Out on the same Tween_LaraPopUp
        // and never reaches GameManager.
        SceneParts.OnClick(SceneParts.Button("Btn_OK", lara.Btns[0]), lara, "Tween_Out");
        Tween_Tutorial tutDone = SceneParts.Comp<Tween_Tutorial>("Tween_Tutorial", canvas);
        tutDone.BlackAlpha = SceneParts.Fade("TutorialFade", tutDone.gameObject);
        tutDone.Btns = new[] { SceneParts.Panel("TutorialDone", tutDone.BlackAlpha) };
        GameObject tutDoneOk = SceneParts.Button("Btn_TutDone", tutDone.Btns[0]);
        // Tapping Skip on the HUD opens the tutorial-done popup directly, and its OK button then
        // calls GameManager.BtnAct_TutDone.
        SceneParts.OnClick(playArea.BtnSkip, tutDone, "Tween_In");
        Tween_UpgradeReminder reminder = SceneParts.Comp<Tween_UpgradeReminder>("Tween_UpgradeReminder", canvas);
        reminder.BlackAlpha = SceneParts.Fade("ReminderFade", reminder.gameObject);
        reminder.Panel = SceneParts.Panel("UpgradeReminder", reminder.BlackAlpha);
        SceneParts.OnClick(SceneParts.Button("Btn_Close", reminder.Panel), reminder, "Tween_Out");
        Tween_UnlockedPowerUp unlocked = SceneParts.Comp<Tween_UnlockedPowerUp>("Tween_UnlockedPowerUp", canvas);
        unlocked.BlackAlpha = SceneParts.Fade("PowerUnlockedFade", unlocked.gameObject);
        string[] powerNames = { "PowerUnlocked_Punch", "PowerUnlocked_AxeKick", "PowerUnlocked_FootBazo" };
        // Both the unlocked-power panels and the player intros share one fade per popup; the array
        // index selects the panel, in the name order given.
        unlocked.Panels = SceneParts.Many(3, i => SceneParts.Panel(powerNames[i], unlocked.BlackAlpha));
        Tween_PlayersIntro playersIntro = SceneParts.Comp<Tween_PlayersIntro>("Tween_PlayersIntro", canvas);
        playersIntro.BlackAlpha = SceneParts.Fade("PlayersIntroFade", playersIntro.gameObject);
        string[] introNames = { "PlayerIntro_Jack", "PlayerIntro_Lara", "PlayerIntro_Randy" };
        playersIntro.Panels = SceneParts.Many(3, i => SceneParts.Panel(introNames[i], playersIntro.BlackAlpha));

        TutorialManager tut = SceneParts.Comp<TutorialManager>("TutorialManager", canvas);
        // Fourteen hint pages, each starting inactive and listed by show while switched on. Only
        // the shield hint gets an OK button, which calls TutorialManager.Btn_OK.
        tut.Tap_Right = SceneParts.Page("Hint_TapRight", tut.gameObject);
        tut.Tap_Left = SceneParts.Page("Hint_TapLeft", tut.gameObject);
        tut.Swipe_Right = SceneParts.Page("Hint_SwipeRight", tut.gameObject);
        tut.Swipe_Left = SceneParts.Page("Hint_SwipeLeft", tut.gameObject);
        tut.Swipe_Right_UC = SceneParts.Page("Hint_SwipeRightUpCorner", tut.gameObject);
        tut.Swipe_Left_UC = SceneParts.Page("Hint_SwipeLeftUpCorner", tut.gameObject);
        tut.Swipe_Right_DC = SceneParts.Page("Hint_SwipeRightDownCorner", tut.gameObject);
        tut.Swipe_Left_DC = SceneParts.Page("Hint_SwipeLeftDownCorner", tut.gameObject);
        tut.Swipe_UP_R = SceneParts.Page("Hint_SwipeUpRight", tut.gameObject);
        tut.Swipe_UP_L = SceneParts.Page("Hint_SwipeUpLeft", tut.gameObject);
        tut.Swipe_Down_R = SceneParts.Page("Hint_SwipeDownRight", tut.gameObject);
        tut.Swipe_Down_L = SceneParts.Page("Hint_SwipeDownLeft", tut.gameObject);
        tut.mg_HealthBtn = SceneParts.Page("Hint_HealthBtn", tut.gameObject);
        tut.mg_ShieldBtn = SceneParts.Page("Hint_ShieldBtn", tut.gameObject);
        SceneParts.OnClick(SceneParts.Button("Btn_OK", tut.mg_ShieldBtn), tut, "Btn_OK");

        // The three main texts are created active and then switched off, so Text_Up starts with
        // all three hidden.
        Text_Up textUp = SceneParts.Comp<Text_Up>("Text_Up", canvas);
        textUp.GameCanvas = canvas;
        textUp.MainText = SceneParts.Text("MainText", canvas).gameObject;
        textUp.MainText2 = SceneParts.Text("MainText2", canvas).gameObject;
        textUp.MainText3 = SceneParts.Text("MainText3", canvas).gameObject;
        textUp.MainText.SetActive(false);
        textUp.MainText2.SetActive(false);
        textUp.MainText3.SetActive(false);

        // The theme name is a scale-0 panel whose text is the scene name, so an intro tween has to
        // scale it up before it can be seen.
        GameObject themeName = SceneParts.Panel("ThemeName", canvas);
        themeName.AddComponent<Text>().text = scene;
        intro.mg_IntroCam = introCam;
        intro.mg_ThemeName = themeName;
        intro.mg_Lights = lights;

        // ---- Managers
        Swipe_Controller swipe = SceneParts.Comp<Swipe_Controller>("Swipe_Controller");
        // The swipe controller starts enabled and able to swipe, with an InputDelay of 0.3.
        swipe.Is_Swipe = true;
        swipe.Is_CanSwipe = true;
        swipe.InputDelay = 0.3f;

        FingerTrail trail = SceneParts.Comp<FingerTrail>("FingerTrail");
        // The finger trail renders against the gameplay MainCamera, not the intro camera.
        trail.MyCam = cam;
        trail.TrailR = SceneParts.Obj("TrailR", trail.gameObject);

        PlayArea_Controller pa = SceneParts.Comp<PlayArea_Controller>("PlayArea_Controller");
        pa.PlayerIcon = icon;
        pa.SPlayerIcons = SceneParts.Sprites("PlayerIcon", 3);
        pa.Text_PlayerName = playerName;
        pa.Panel_Timer = timerPanel;
        pa.Panel_BossBar = bossBar;
        pa.Power_Punch = powers[0];
        pa.Power_AxeKick = powers[1];
        pa.Power_FootBazo = powers[2];
        // Crouch press and release call the same method, BtnAct_Crouch, and differ only in the
        // argument: true from Btn_Crouch and false from Btn_Crouch_Release.
        SceneParts.OnClick(crouch, pa, "BtnAct_Crouch", true);
        SceneParts.OnClick(stand, pa, "BtnAct_Crouch", false);
        string[] attacks = { "SpecialPlayerAttack_PuchR1", "SpecialPlayerAttack_AxeKick", "SpecialPlayerAttack_FootBazo" };
        // Power button i triggers attack i: punch to SpecialPlayerAttack_PuchR1, axe kick to
        // SpecialPlayerAttack_AxeKick, foot bazo to SpecialPlayerAttack_FootBazo.
        for (int i = 0; i < 3; i++) SceneParts.OnClick(powers[i], pa, attacks[i]);

        SceneParts.Comp<AIChar_Generator>("AIChar_Generator").im_HealthBar = bossLife;
        AIPrefab_Handler prefabHandler = SceneParts.Comp<AIPrefab_Handler>("AIPrefab_Handler");
        prefabHandler.mg_AIPrefabs = fighters;
        prefabHandler.mg_TutoChar = tutorial;
        prefabHandler.mg_BossPrafabs = bosses;

        InstatiateAI ins = SceneParts.Comp<InstatiateAI>("InstatiateAI");
        // The side spawns sit at x -8 and 8, further out than the GameManager spawns at 6 and -6.
        // Because the InstatiateAI object is at the origin, these are also world positions.
        ins.L_AI = At("L_AI", ins.gameObject, -8f);
        ins.R_AI = At("R_AI", ins.gameObject, 8f);
        // All five runtime lists start empty, so the component never begins with a null list.
        ins.LEFTAI = new List<GameObject>();
        ins.RIGHTAI = new List<GameObject>();
        ins.WaitingAIL = new List<GameObject>();
        ins.WaitingAIR = new List<GameObject>();
        ins.AttackingAI = new List<GameObject>();
        // The left wait slots run outward from the centre at x -3, -4 and -5, and the right ones
        // at 3, 4 and 5. Index 0 is always the slot nearest the middle.
        ins.LWaitpos = new List<GameObject>(SceneParts.Many(3, i => WaitSlot("LWaitPos" + i, ins.gameObject, -3f - i)));
        ins.RWaitpos = new List<GameObject>(SceneParts.Many(3, i => WaitSlot("RWaitPos" + i, ins.gameObject, 3f + i)));

        Level_Manager levels = SceneParts.Comp<Level_Manager>("Level_Manager");
        levels.Is_Test = false;
        levels.mg_Levels = SceneParts.Many(30, i =>
        {
            // Each level is an inactive Level_Info child, so none of them runs until one is
            // switched on. Every value below is derived from i by integer division.
            Level_Info li = SceneParts.Comp<Level_Info>("Level" + (i + 1), levels.gameObject, false);
            int n = i + 1;
            // Levels 8, 16 and 24 send their fighters all at once; every other level sends them
            // one by one.
            li.m_LevelType = n == 8 || n == 16 || n == 24 ? Level_Info.e_LevelType.At_A_Time : Level_Info.e_LevelType.One_By_One;
            // The fighter count rises by one every three levels: levels 1 to 3 have 2, level 4 has
            // 3, and level 30 (i = 29) has 2 + 9 = 11.
            li.mi_TotalAIChar = 2 + i / 3;
            // Levels 10, 20 and 30 are boss levels.
            li.mb_BossLevel = n % 10 == 0;
            // Level time grows by 5 per level: 60 for level 1 and 60 + 5 × 29 = 205 for level 30.
            li.mf_LevelTime = 60f + 5f * i;
            // AI power steps up every ten levels: 1 for levels 1 to 10, 2 for 11 to 20 and 3 for
            // 21 to 30.
            li.mi_AIPower = 1 + i / 10;
            return li.gameObject;
        });

        SceneParts.Comp<SurvivalMode_Handler>("SurvivalMode_Handler").mi_BossCharIndex = 5;

        UpgradeInGame upgrades = SceneParts.Comp<UpgradeInGame>("UpgradeInGame");
        // Each rig goes in as a one-element array, and each jacket list holds six placeholder
        // materials named with suffixes 0 to 5.
        upgrades.Player_Male = new[] { male };
        upgrades.Player_Female = new[] { female };
        upgrades.Player_Male2 = new[] { male2 };
        upgrades.mg_SuperMan = superBody;
        upgrades.mg_SpiderMan = spiderBody;
        upgrades.SuperManMaterials = SceneParts.Materials("SuperMan_Jacket", 6);
        upgrades.SpiderManMaterials = SceneParts.Materials("Spider_Jacket", 6);

        GameManager gm = SceneParts.Comp<GameManager>("GameManager");
        gm.Player_Male = male;
        gm.Player_Female = female;
        gm.Player_Male2 = male2;
        gm.IntroCam = introCam;
        gm.GamePlayCam = gameCam;
        gm.PlayerLifeBar = life;
        gm.PlayerLifeBerRed = lifeRed;
        gm.PlayerStaminaBar = stamina;
        gm.Text_Appre = appre.gameObject;
        gm.Levels = levels.gameObject;
        gm.mg_LeftPos = leftPos;
        gm.mg_RightPos = rightPos;
        gm.mg_PlayerHitFX = playerFx;
        gm.mg_AIHitFX = aiFx;
        gm.Page_Pause = pause;
        gm.Page_Texts = pageTexts;
        gm.Text_EnemyCount = kills;
        // The coin texts go to GameManager in the order HUD, level complete, level fail.
        gm.Text_Coins = new[] { hudCoins, lcCoins, lfCoins };
        gm.Btn_SuperPowers = powers;
        gm.Text_Rate = rateText;
        gm.Text_Share = shareText;
        gm.CountObj = countObj;
        gm.Text_Rewards = rewards;
        gm.Text_KilledEnemies = killed;
        gm.Text_RewardsLF = rewardsLF;
        gm.Text_KilledEnemiesLF = killedLF;
        gm.Stars = stars;
        gm.BtnDoubleReward = doubleReward;
        gm.mg_HealthBtn = playArea.Btn_Health;
        gm.mg_ShieldBtn = playArea.Btn_Shield;
        SceneParts.OnClick(playArea.BtnPause, gm, "BtnAct_PauseIn");
        SceneParts.OnClick(playArea.Btn_Health, gm, "FillHealth");
        SceneParts.OnClick(playArea.Btn_Shield, gm, "ApplyShield");
        string[] pauseCalls = { "BtnAct_PauseOut", "BtnAct_Home", "BtnAct_RetryPause" }, lfCalls = { "BtnAct_RetryLF", "BtnAct_UpgradeLF", "BtnAct_Home" };
        for (int i = 0; i < 3; i++) SceneParts.OnClick(pauseBtns[i], gm, pauseCalls[i]);
        for (int i = 0; i < 3; i++) SceneParts.OnClick(lfBtns[i], gm, lfCalls[i]);
        SceneParts.OnClick(lcBtns[5], gm, "BtnAct_Next");
        SceneParts.OnClick(lcBtns[6], gm, "BtnAct_RetryLC");
        SceneParts.OnClick(resumeBtns[1], gm, "RajectedVideoLife");
        SceneParts.OnClick(tutDoneOk, gm, "BtnAct_TutDone");
        // Eleven buttons share OnBtnClick and are told apart only by their object names, all of
        // which are distinct here. Renaming one of them changes the string GameManager receives.
        foreach (GameObject b in lcBtns.Take(5).Concat(rateBtns).Concat(shareBtns).Concat(new[] { unlockLevels, resumeBtns[0] }))
            SceneParts.OnClick(b, gm, "OnBtnClick", b.name);
    }

    /// <summary>A player rig, inactive: Animator and PlayerController on the root (tag "Player");
    /// child 0 the model (limbs with Player_CollisionHandler, tagged body colliders, the suit),
    /// child 1 the shield effect, children 2 and 3 the AI fight points right and left.</summary>
    static GameObject Player(string name, out GameObject body)
    {
        // The whole rig starts inactive, so GameManager can switch on the chosen player while the
        // other two never run.
        GameObject root = SceneParts.Obj(name, null, false);
        root.tag = "Player";
        root.AddComponent<Fighter>();
        Animator animator = root.AddComponent<Animator>();
        animator.controller = Animations.Player;
        PlayerController pc = root.AddComponent<PlayerController>();
        // Creation order fixes the child indices named in the summary: Model, then ShieldEffect,
        // then the right and left fight points. Adding a child before these calls would shift
        // those indices.
        GameObject model = SceneParts.Obj("Model", root);
        pc.mg_ShieldEffect = SceneParts.Obj("ShieldEffect", root, false);
        At("AI_FightPosR", root, 1.2f);
        At("AI_FightPosL", root, -1.2f);
        // Body, the colliders and the limbs all go under Model, so they do not change the root's
        // child indices.
        body = SceneParts.Obj("Body", model);
        body.AddComponent<SkinnedMeshRenderer>().material = SceneParts.Material(name + "_Suit");
        BodyCollider("Chest", model, "Player_Chest");
        BodyCollider("Head", model, "Player_Head");
        BodyCollider("LegL", model, "Player_Leg_L");
        BodyCollider("LegR", model, "Player_Leg_R");
        pc.MyPlayerObj = model;
        pc.MyAnimator = animator;
        pc.PlayerHealth = 100f;
        // Each of the six limbs carries a Player_CollisionHandler whose mg_EmmisionPos is the
        // limb's own "_Emission" child, created inside Limb.
        pc.PlayerHitObj_HandR = Limb<Player_CollisionHandler>("HandR", model, (h, e) => h.mg_EmmisionPos = e);
        pc.PlayerHitObj_HandL = Limb<Player_CollisionHandler>("HandL", model, (h, e) => h.mg_EmmisionPos = e);
        pc.PlayerHitObj_Leg1L = Limb<Player_CollisionHandler>("Leg1L", model, (h, e) => h.mg_EmmisionPos = e);
        pc.PlayerHitObj_Leg2L = Limb<Player_CollisionHandler>("Leg2L", model, (h, e) => h.mg_EmmisionPos = e);
        pc.PlayerHitObj_Leg1R = Limb<Player_CollisionHandler>("Leg1R", model, (h, e) => h.mg_EmmisionPos = e);
        pc.PlayerHitObj_Leg2R = Limb<Player_CollisionHandler>("Leg2R", model, (h, e) => h.mg_EmmisionPos = e);
        return root;
    }

    /// <summary>An AI fighter template: AIChar_Handler, Animator and Rigidbody on the root; body
    /// colliders tagged AI_Chest (first) and AI_Head; limbs HandL/HandR/LegL/LegR with AI_CollisionHandler.</summary>
    static GameObject AIFighter(string name, GameObject holder, float health, int power, bool boss, AIChar_Handler.e_DefaultState first)
    {
        GameObject root = SceneParts.Obj(name, holder);
        root.AddComponent<Fighter>();
        // Unlike the player rigs, the fighter root is active, so clones taken from the inactive
        // holder start running at once.
        root.AddComponent<Animator>().controller = Animations.AI;
        root.AddComponent<Rigidbody>();
        AIChar_Handler ai = root.AddComponent<AIChar_Handler>();
        ai.mf_Health = health;
        ai.AI_Power = power;
        ai.mb_BossChar = boss;
        ai.mf_WalkSpeed = 3f;
        // The minimum and maximum times of 1.5 and 3, like the walk speed of 3, are the same for
        // every fighter and boss.
        ai.mf_mintime = 1.5f;
        ai.mf_maxtime = 3f;
        ai.m_DefaultState = first;
        BodyCollider("Chest", root, "AI_Chest");
        BodyCollider("Head", root, "AI_Head");
        // Each AI limb's handler gets its own "_Emission" child as mg_EmmisionPos, just as the
        // player limbs do.
        foreach (string limb in new[] { "HandL", "HandR", "LegL", "LegR" })
            Limb<AI_CollisionHandler>(limb, root, (h, e) => h.mg_EmmisionPos = e);
        return root;
    }

    static GameObject HitFx(string name, GameObject holder)
    {
        GameObject go = SceneParts.Obj(name, holder);
        go.AddComponent<ParticleSystem>();
        // The effect object carries CFX_AutoDestructShuriken next to its ParticleSystem.
        go.AddComponent<CFX_AutoDestructShuriken>();
        return go;
    }

    static void BodyCollider(string name, GameObject parent, string tag)
    {
        GameObject go = SceneParts.Obj(name, parent);
        // Callers rely on the tag rather than the object's name to identify the body part; the
        // same names, Chest and Head, are used for both the player and the AI.
        go.tag = tag;
        go.AddComponent<Collider>();
    }

    static GameObject Limb<T>(string name, GameObject parent, System.Action<T, GameObject> setEmission) where T : Component
    {
        GameObject go = SceneParts.Obj(name, parent);
        go.AddComponent<Collider>();
        // The emission object is created as a child of the limb and handed to the callback
        // together with the new component, so the caller decides which field of T receives it.
        setEmission(go.AddComponent<T>(), SceneParts.Obj(name + "_Emission", go));
        return go;
    }

    static GameObject Power(string name, GameObject parent, SuperPower.Powers power)
    {
        // The power button starts inactive, and its fill and icon images are its own children.
        GameObject go = SceneParts.Button(name, parent, false);
        SuperPower sp = go.AddComponent<SuperPower>();
        sp.FillRed = SceneParts.Image(name + "_Fill", go);
        sp.Icon = SceneParts.Image(name + "_Icon", go);
        sp.PowerFillTime = 10f;
        sp.CurrentPower = power;
        return go;
    }

    /// <summary>An LC display model (hidden until Tween_LC shows the level's character).</summary>
    static GameObject ShowModel(string name, GameObject parent)
    {
        GameObject go = SceneParts.Obj(name, parent, false);
        // Each display model gets a fresh, empty AnimatorData rather than one of the shared
        // controllers the fighters use.
        go.AddComponent<Animator>().controller = new AnimatorData();
        go.AddComponent<IdleBlend>();
        return go;
    }

    static GameObject WaitSlot(string name, GameObject parent, float x)
    {
        GameObject go = At(name, parent, x);
        // A wait slot is a positioned point that carries a WaitPos component.
        go.AddComponent<WaitPos>();
        return go;
    }

    static GameObject At(string name, GameObject parent, float x)
    {
        GameObject go = SceneParts.Obj(name, parent);
        // Only x is set; y and z stay 0. With no parent, the local position is also the world
        // position.
        go.transform.localPosition = new Vector3(x, 0f, 0f);
        return go;
    }
}
