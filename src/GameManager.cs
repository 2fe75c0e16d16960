/*
 * Runs one fight scene: it chooses the fighter and game mode from saved preferences, drives pause,
 * level-complete and level-fail flow, pays coins and stars, and routes ad, rate and share buttons.
 * Start leads to CheckIntro or straight to CheckPlayer, which fills PlayArea_Controller's player
 * and animator, loads the upgrade stats, and starts Story, Survival or TimerAttack. Call_LC and
 * Call_LF end a round: they credit coins through SetCoins, update the saved star string and
 * unlocked-level count, and show result pages. Button handlers set LoadingManager.SceneName and
 * MyGamePrefs.CameFrom before loading the "Loading" scene. Other scripts reach this object through
 * the static myScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CUTHEROES.MONETIZE;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Tutorial is picked only when the IsNeedTut key is missing; saved SelectedGameMode values 0,
    /// 1 and 2 map to Story, Survival and TimerAttack in CheckPlayer.
    /// </summary>
    public enum GameModes
    {
        None,
        Tutorial,
        Story,
        Survival,
        TimerAttack,
    }

    /// <summary>
    /// Round state, read by BtnAct_PauseIn and Call_LF to decide whether pausing is allowed and
    /// whether level-fail coins have already been paid.
    /// </summary>
    public enum e_GameState
    {
        None,
        GamePlay,
        Pause,
        LevelFail,
        LevelComplete,
        Life,
    }

    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start; Load_NextLevel also reads
    /// GameMode through it.
    /// </summary>
    public static GameManager myScript;

    public GameObject Player_Male, Player_Female, Player_Male2;
    public GameObject IntroCam, GamePlayCam;
    public Image PlayerLifeBar, PlayerLifeBerRed, PlayerStaminaBar;

    public GameObject Text_Appre;
    public GameObject Survival_Obj;
    public GameObject Levels;
    public e_GameState m_GameState;

    public GameModes GameMode;

    public GameObject mg_LeftPos, mg_RightPos, mg_PlayerHitFX, mg_AIHitFX, Page_Pause, Page_Texts;

    /// <summary>
    /// Enemies killed this round; LC_Properties pays 200 coins per kill in Story and 100 otherwise,
    /// and Call_LF pays 50 per kill.
    /// </summary>
    public int iKilledCount;
    public Text Text_EnemyCount;
    public Text[] Text_Coins;
    public GameObject[] Btn_SuperPowers;

    /// <summary>
    /// Loaded by CheckPlayer or SetFighter from the selected fighter's upgrade key;
    /// CheckPlayerStaminaBar turns it into a bar fill.
    /// </summary>
    public float PStamina;
    public float PPunchval;
    public float PHealthUpval;

    public Text Text_Rate;
    public Text Text_Share;

    public GameObject CountObj;

    /// <summary>
    /// Set on the first zero-type Call_LF, so the resume-for-a-life offer appears at most once per
    /// scene load; nothing in this class clears it.
    /// </summary>
    public bool is_onlyonce;

    public bool mb_Rate, mb_Share;

    public Text Text_Rewards, Text_KilledEnemies, Text_RewardsLF, Text_KilledEnemiesLF;
    /// <summary>
    /// Rises in LC_Properties and caps at 3; SetStars shows this many entries of Stars.
    /// </summary>
    public int StarCount;
    public GameObject[] Stars;
    /// <summary>
    /// Coins credited by the latest LC_Properties call; DoubleRewardSucces credits it again to
    /// double the payout.
    /// </summary>
    int CurrentLCCoins;
    public GameObject BtnDoubleReward;

    int _iSpiderHealthval;
    int _iSuperManHealthval;
    int _iSpiderShieldval;
    int _iSuperManShieldval;
    public GameObject mg_HealthBtn, mg_ShieldBtn;
    /// <summary>
    /// Once true, FillHealth does nothing for the rest of the scene; nothing in this class resets
    /// it.
    /// </summary>
    public bool mb_UsedHealth;
    public bool mb_UsedShield;

    // Use this for initialization
    void Awake()
    {
        // Assigned in Awake so the reference exists before any Start that uses
        // GameManager.myScript.
        myScript = this;
    }
    // Use this for initialization
    void Start()
    {
        // A missing IsNeedTut key marks a pending tutorial: the intro camera is skipped and
        // CheckPlayer then chooses Tutorial mode.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            IntroCam.gameObject.SetActive(false);
            CheckPlayer();
        }
        else
            CheckIntro();


        // Sounds from the previous scene are stopped now, and the background track starts one
        // second later through Check_PlayBGSounds.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            Invoke("Check_PlayBGSounds", 1f);
        }

        if (AdsManager.Instance)
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
    }

    /// <summary>
    /// Each of the six theme scenes has its own "ThemeN" key, so its intro camera plays only on the
    /// first visit; on that visit CheckPlayer is not called from here. Later visits, or a scene not
    /// in MyGamePrefs.Themes, go straight to CheckPlayer.
    /// </summary>
    public void CheckIntro()
    {
        if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[0])
        {
            if (!PlayerPrefs.HasKey("Theme1"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme1", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[1])
        {
            if (!PlayerPrefs.HasKey("Theme2"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme2", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[2])
        {
            if (!PlayerPrefs.HasKey("Theme3"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme3", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[3])
        {
            if (!PlayerPrefs.HasKey("Theme4"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme4", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                // On later visits to the fourth theme, the object tagged Theme4Water is switched
                // off before play starts.
                if (GameObject.FindGameObjectWithTag("Theme4Water").gameObject != null)
                    GameObject.FindGameObjectWithTag("Theme4Water").gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[4])
        {
            if (!PlayerPrefs.HasKey("Theme5"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme5", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else if (SceneManager.GetActiveScene().name == MyGamePrefs.Themes[5])
        {
            if (!PlayerPrefs.HasKey("Theme6"))
            {
                IntroCam.gameObject.SetActive(true);
                PlayerPrefs.SetString("Theme6", "true");
            }
            else
            {
                IntroCam.gameObject.SetActive(false);
                CheckPlayer();
            }
        }

        else
        {
            IntroCam.gameObject.SetActive(false);
            CheckPlayer();
        }
    }

    /// <summary>
    /// Writes the stored total into every coin label, so all of them show the same number after
    /// each change.
    /// </summary>
    public void SetCoinsText()
    {
        for (int i = 0; i < Text_Coins.Length; i++)
        {
            Text_Coins[i].text = string.Empty + GetCoins();
        }
    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
    }

    /// <summary>
    /// Adds to the saved total instead of replacing it: with 300 stored, SetCoins(150) saves 450
    /// and refreshes the labels. A negative amount lowers the total.
    /// </summary>
    public void SetCoins(int _Cash)
    {
        int preCash = PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
        int total = _Cash + preCash;

        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, total);
        SetCoinsText();
    }

    /// <summary>
    /// Sets GamePlay state and picks the fighter from the saved Selected_Level: a level in
    /// LaraLevels gives the female fighter, one in Male1Levels gives Player_Male2, and any other
    /// gives Player_Male. The female branch loads only stamina, so PPunchval and PHealthUpval keep
    /// earlier values. The mode is chosen next. A SelectedGameMode outside 0 to 2, with the
    /// tutorial done, leaves GameMode unchanged and starts no mode, though the HUD steps below
    /// still run.
    /// </summary>
    public void CheckPlayer()
    {
        m_GameState = e_GameState.GamePlay;
        GamePlayCam.gameObject.SetActive(true);

        // The animator must be read after MyPlayer is set, because it is taken from that object.
        if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Player_Female.gameObject.SetActive(true);
            Player_Male.gameObject.SetActive(false);
            Player_Male2.gameObject.SetActive(false);


            PlayArea_Controller.myScript.MyPlayer = Player_Female;
            PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
            PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);
        }

        else if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Player_Female.gameObject.SetActive(false);
            Player_Male.gameObject.SetActive(false);
            Player_Male2.gameObject.SetActive(true);
            PlayArea_Controller.myScript.MyPlayer = Player_Male2;
            PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM);
            PPunchval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_PunchvalSuperMan);
            PHealthUpval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthUpSuperMan);
            PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
        }
        else
        {
            Player_Female.gameObject.SetActive(false);
            Player_Male.gameObject.SetActive(true);
            Player_Male2.gameObject.SetActive(false);
            PlayArea_Controller.myScript.MyPlayer = Player_Male;
            PStamina = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2);
            PPunchval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_PunchvalSpider);
            PHealthUpval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthUpSpider);
            PlayArea_Controller.myScript.MyAnimator = PlayArea_Controller.myScript.MyPlayer.GetComponent<Animator>();
        }

        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            GameMode = GameManager.GameModes.Tutorial;
            GameMode_Story();
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) == 0)
        {
            GameMode = GameManager.GameModes.Story;
            GameMode_Story();
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) == 1)
        {
            GameMode = GameManager.GameModes.Survival;
            GameMode_Survival();
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) == 2)
        {
            GameMode = GameManager.GameModes.TimerAttack;
            GameMode_TimerAttack();
        }

        // These HUD steps run only after the mode method, so they see the fighter the mode may
        // have swapped in.
        Level_Manager.myScript.UpdateKillCount();
        Check_SuperPowers();
        CheckPlayerStaminaBar();
        PlayArea_Controller.myScript.SetPlayerHUD();

        Tween_PlayersIntro.myScript.Tween_OutJack();
        Tween_PlayersIntro.myScript.Tween_OutLara();
        Tween_PlayersIntro.myScript.Tween_OutRandy();
    }

    /// <summary>
    /// Raises the saved power-up count by level and never lowers it: above 5 gives 1, above 9 gives
    /// 2, above 13 gives 3. Level 10 with 0 stored ends at 2. The buttons for the unlocked count
    /// are then shown; none are hidden here.
    /// </summary>
    public void Check_SuperPowers()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 5 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) < 1)
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 1);
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 9 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) < 2)
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 2);
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 13 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) < 3)
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 3);
        }

        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) >= 1)
        {
            Btn_SuperPowers[0].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) >= 2)
        {
            Btn_SuperPowers[1].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) >= 3)
        {
            Btn_SuperPowers[2].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Story levels are 1-based: Selected_Level 1 starts mg_Levels[0]. The camera target is set
    /// from MyPlayer, so CheckPlayer must assign the fighter first.
    /// </summary>
    public void GameMode_Story()
    {
        Tween_PlayArea.myScript.Tween_In();
        Level_Manager.myScript.Enable_Level();
        CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
        AIChar_Generator.myScript.Set_AIPos();

        Level_Manager.myScript.mg_Levels[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1].GetComponent<Level_Info>().StartLevel();
    }

    /// <summary>
    /// SelectedPlayer 1 switches to Player_Male and 2 to Player_Male2; any other value keeps the
    /// fighter CheckPlayer chose from the level. SetFighter runs before the camera target is set,
    /// so the camera follows the fighter in use.
    /// </summary>
    public void GameMode_Survival()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.SelectedPlayer) == 1)
        {
            Player_Female.gameObject.SetActive(false);
            Player_Male.gameObject.SetActive(true);
            Player_Male2.gameObject.SetActive(false);
            SetFighter(Player_Male, MyGamePrefs.Upgrade_StaminaM2, MyGamePrefs.Upgrade_PunchvalSpider, MyGamePrefs.Upgrade_HealthUpSpider);
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.SelectedPlayer) == 2)
        {
            Player_Female.gameObject.SetActive(false);
            Player_Male.gameObject.SetActive(false);
            Player_Male2.gameObject.SetActive(true);
            SetFighter(Player_Male2, MyGamePrefs.Upgrade_StaminaM, MyGamePrefs.Upgrade_PunchvalSuperMan, MyGamePrefs.Upgrade_HealthUpSuperMan);
        }

        Tween_PlayArea.myScript.Tween_In();
        CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
        AIChar_Generator.myScript.Set_AIPos();
        if (SurvivalMode_Handler.myScript)
            SurvivalMode_Handler.myScript.Instantiate_AI();
    }

    /// <summary>
    /// Timer attack always uses Player_Male2, whatever level or player was selected, and shows the
    /// timer panel.
    /// </summary>
    public void GameMode_TimerAttack()
    {
        Player_Female.gameObject.SetActive(false);
        Player_Male.gameObject.SetActive(false);
        Player_Male2.gameObject.SetActive(true);
        SetFighter(Player_Male2, MyGamePrefs.Upgrade_StaminaM, MyGamePrefs.Upgrade_PunchvalSuperMan, MyGamePrefs.Upgrade_HealthUpSuperMan);

        Tween_PlayArea.myScript.Tween_In();
        PlayArea_Controller.myScript.Panel_Timer.gameObject.SetActive(true);
        CameraSlideFollow.myScript.TargetObj = PlayArea_Controller.myScript.MyPlayer;
        AIChar_Generator.myScript.Set_AIPos();
        if (SurvivalMode_Handler.myScript)
            SurvivalMode_Handler.myScript.Instantiate_AI();
    }

    /// <summary>Makes the given fighter the one who fights, with his own stamina, punch and health-up.</summary>
    void SetFighter(GameObject player, string stamina, string punch, string healthUp)
    {
        // Points the shared controller at this fighter and reads all three stats from the given
        // preference keys.
        PlayArea_Controller.myScript.MyPlayer = player;
        PlayArea_Controller.myScript.MyAnimator = player.GetComponent<Animator>();
        PStamina = PlayerPrefs.GetInt(stamina);
        PPunchval = PlayerPrefs.GetInt(punch);
        PHealthUpval = PlayerPrefs.GetInt(healthUp);
    }

    #region BUTTON_ACTS

    /// <summary>
    /// Pausing is refused during the Life and LevelComplete states; a time scale of 0 freezes
    /// time-scaled movement and delays until BtnAct_PauseOut sets it back to 1.
    /// </summary>
    public void BtnAct_PauseIn()
    {
        if (m_GameState != e_GameState.Life && m_GameState != e_GameState.LevelComplete)
        {
            m_GameState = e_GameState.Pause;
            Page_Pause.gameObject.SetActive(true);
            Page_Texts.gameObject.SetActive(false);

            Time.timeScale = 0;
        }
    }

    public void BtnAct_PauseOut()
    {
        Time.timeScale = 1;
        m_GameState = e_GameState.GamePlay;
        Page_Pause.gameObject.SetActive(false);
        Page_Texts.gameObject.SetActive(true);
    }

    /// <summary>
    /// Every scene exit resets the time scale to 1 first, since a paused value would carry into the
    /// next scene. The target goes in LoadingManager.SceneName and the "Loading" scene is opened;
    /// CameFrom tells the menu where the player came from, and here it is cleared.
    /// </summary>
    public void BtnAct_Home()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = "Menu";
        MyGamePrefs.CameFrom = string.Empty;
        Application.LoadLevel("Loading");
    }

    public void Call_RateShare()
    {
    }

    public void BtnAct_RetryLF()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = "Menu";
        MyGamePrefs.CameFrom = "LF";
        Application.LoadLevel("Loading");
    }

    public void BtnAct_UpgradeLF()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = "Menu";
        MyGamePrefs.CameFrom = "UpgradeLF";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// After Story the player returns to the menu tagged "LC"; in other modes the current scene is
    /// reloaded through the loading scene.
    /// </summary>
    public void BtnAct_RetryLC()
    {
        Time.timeScale = 1;
        if (GameMode == GameModes.Story)
        {
            LoadingManager.SceneName = "Menu";
            MyGamePrefs.CameFrom = "LC";
        }
        else
        {
            LoadingManager.SceneName = SceneManager.GetActiveScene().name;
        }

        SceneManager.LoadScene("Loading");
    }

    public void BtnAct_TutDone()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = "Menu";
        MyGamePrefs.CameFrom = "Tutorial";
        SceneManager.LoadScene("Loading");
    }

    public void BtnAct_RetryPause()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene("Loading");
    }
    #endregion

    #region LIFE

    /// <summary>
    /// Continues play after the life offer: health is topped up by 50 only when it has run out, and
    /// an expired timer gets 30 more seconds. Health of -10 becomes 40, and health 20 stays 20.
    /// Is_Swipe is reset so a swipe started before the offer is not carried over.
    /// </summary>
    public void ResumeGame_Life()
    {
        Time.timeScale = 1;
        CountObj.gameObject.SetActive(true);
        Tween_GameResumeLife.myScript.Tween_Out();
        PlayerController.myScript.PlayerState = PlayerController.PlayerAnimStates.Idle;
        PlayerController.myScript.SetInt_PlayerAnim(0);
        if (PlayerController.myScript.PlayerHealth <= 0)
            PlayerController.myScript.PlayerHealth += 50f;

        CheckPlayerLifeBar();
        if (TimerScript.myScript != null && TimerScript.myScript.TimeInSec <= 0)
            TimerScript.myScript.TimeInSec += 30f;

        Swipe_Controller.myScript.Is_Swipe = false;
    }

    public void CheckPlayerLifeBar()
    {
        // Health is on a 0 to 100 scale, so 75 health fills three quarters of the bar; the red bar
        // is eased to the same fraction through ValueTo.
        PlayerLifeBar.fillAmount = (PlayerController.myScript.PlayerHealth / 100f);
        ValueTo.SetValueTo(PlayerLifeBerRed.gameObject, PlayerLifeBerRed.fillAmount, PlayerController.myScript.PlayerHealth / 100f, 0.5f, 0.25f, iTween.EaseType.linear);
    }

    public void CheckPlayerStaminaBar()
    {
        // Maps stamina to a fill: 0 gives 0.2, 1 gives 0.4, and 4 gives 1.0.
        float Stamina = 0.2f + (PStamina / 100) * 20;
        PlayerStaminaBar.fillAmount = Stamina;
        ValueTo.SetValueTo(PlayerLifeBerRed.gameObject, PlayerLifeBerRed.fillAmount, PlayerController.myScript.PlayerHealth / 100f, 0.5f, 0.25f, iTween.EaseType.linear);
    }

    /// <summary>
    /// Runs when the life offer is declined. In Story, Call_LF(100) runs before the state becomes
    /// LevelFail, so level-fail coins are paid in that call and skipped by later ones. Other modes
    /// end as a completed round through LC_Properties, and a level-failed ads call follows.
    /// </summary>
    public void RajectedVideoLife()
    {
        Time.timeScale = 1;

        if (GameMode == GameModes.Story)
        {
            Tween_GameResumeLife.myScript.Tween_Out();
            Call_LF(100);
            GameManager.myScript.m_GameState = e_GameState.LevelFail;
            Tween_PlayArea.myScript.Tween_Out();
        }
        else
        {
            Tween_GameResumeLife.myScript.Tween_Out();
            LC_Properties();
            Tween_PlayArea.myScript.Tween_Out();
            Tween_LC.myScript.Invoke("Tween_In", 0.2f);
        }

        if (GameMode != GameModes.Story && ExternalInterfaceHandler.Instance)
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
    }

    #endregion

    #region LEVEL_COMPLETE

    /// <summary>
    /// In Story, clearing level 2 shows the unlock popup for the female fighter once, and power-ups
    /// are announced in order. The checks run in sequence, so finishing level 13 with 0 stored
    /// steps through 1, 2 and 3 and queues all three popups. Every mode then pays rewards, shows
    /// the complete page after one second, turns off swiping and queues the ads call.
    /// </summary>
    public void Call_LC()
    {
        if (GameMode == GameModes.Story)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 2 && !PlayerPrefs.HasKey(MyGamePrefs.IsLaraUnlckd))
            {
                Tween_LaraPopUp.myScript.Invoke("Tween_In", 2.5f);
                PlayerPrefs.SetString(MyGamePrefs.IsLaraUnlckd, "Done");
            }

            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) >= 5 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) == 0)
            {
                Tween_UnlockedPowerUp.myScript.Invoke("Power1_Tween_In", 2.5f);
                PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 1);
            }

            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) >= 9 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) == 1)
            {
                Tween_UnlockedPowerUp.myScript.Invoke("Power2_Tween_In", 2.5f);
                PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 2);
            }

            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) >= 13 && PlayerPrefs.GetInt(MyGamePrefs.UnlockedPowerUps) == 2)
            {
                Tween_UnlockedPowerUp.myScript.Invoke("Power3_Tween_In", 2.5f);
                PlayerPrefs.SetInt(MyGamePrefs.UnlockedPowerUps, 3);
            }
        }

        LC_Properties();
        Tween_PlayArea.myScript.Tween_Out();
        Tween_LC.myScript.Invoke("Tween_In", 1f);
        PlayArea_Controller.myScript.SetSwipe(false);
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
        }
        // Delayed by 1.5 seconds, so it runs after the complete page starts at one second.
        Invoke("Call_LCAD", 1.5f);
    }

    /// <summary>
    /// Reports the level to the ads handler, submits the coin total as the score and checks
    /// achievements; all of this is skipped when no handler exists.
    /// </summary>
    void Call_LCAD()
    {
        if (ExternalInterfaceHandler.Instance)
        {
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
            AchievementUnlockHandler.myScript.Check_AchievementUnlock();
        }
    }

    #endregion

    #region LEVEL_FAIL

    /// <summary>
    /// Type 0 is a loss during play. The first one in a scene only offers a resume for a life and
    /// stops the timer. Later ones show the fail page in Story, or in other modes end the round as
    /// completed and return early. Type 100 shows the fail page at once.
    /// </summary>
    public void Call_LF(int _typeoflf)
    {
        if (_typeoflf == 0)
        {
            if (!is_onlyonce)
            {
                is_onlyonce = true;
                Tween_GameResumeLife.myScript.Invoke("Tween_In", 1f);

                if (TimerScript.myScript != null)
                {
                    TimerScript.myScript.TimerCanRun = false;
                }
                return;
            }
            else if (GameMode == GameModes.Story)
            {
                Tween_PlayArea.myScript.Tween_Out();
                Tween_LF.myScript.Invoke("Tween_In", 1.5f);
                PlayArea_Controller.myScript.SetSwipe(false);
            }
            else
            {
                Tween_GameResumeLife.myScript.Tween_Out();
                LC_Properties();
                Tween_PlayArea.myScript.Tween_Out();
                Tween_LC.myScript.Invoke("Tween_In", 1f);
                if (ExternalInterfaceHandler.Instance)
                    ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
                return;
            }
        }

        if (_typeoflf == 100)
        {
            Tween_LF.myScript.Invoke("Tween_In", 0f);
            PlayArea_Controller.myScript.SetSwipe(false);
        }

        // While the state is not LevelFail, 50 coins per kill are paid and the labels filled: 4
        // kills pay 200. Setting LevelFail after a call keeps later calls from paying again.
        if (m_GameState != e_GameState.LevelFail)
        {
            if (GameMode == GameModes.Story)
            {
                Text_RewardsLF.text = string.Empty + iKilledCount * 50;
                SetCoins(iKilledCount * 50);
            }
            else
            {
                Text_RewardsLF.text = string.Empty + iKilledCount * 50;
                SetCoins(iKilledCount * 50);
            }
            Text_KilledEnemiesLF.text = string.Empty + iKilledCount;
        }
        SetCoinsText();
    }

    #endregion

    #region LF_AND_LC_PROPERTIES

    /// <summary>
    /// Each call adds a star for finishing and one more at health 50 or above, never past 3; from 0
    /// stars with 60 health this gives 2.
    /// </summary>
    public void LC_Properties()
    {
        if (StarCount < 3)
        {
            StarCount += 1;
        }

        if (PlayerController.myScript.PlayerHealth >= 50f)
        {
            if (StarCount < 3)
                StarCount += 1;
        }

        SetCoinsText();
        if (GameMode == GameModes.Story)
        {
            Text_Rewards.text = string.Empty + (iKilledCount * 200);
            SetCoins(iKilledCount * 200);
            // This is plain assignment with a unary plus, so it holds only this round's payout.
            CurrentLCCoins = +(iKilledCount * 200);
        }
        else
        {
            Text_Rewards.text = string.Empty + (iKilledCount * 100);
            SetCoins(iKilledCount * 100);
            CurrentLCCoins = +(iKilledCount * 100);
        }
        Text_KilledEnemies.text = string.Empty + iKilledCount;

        // LevelStars keeps one character per level, read at index Selected_Level - 1. In Story the
        // new count is saved only when it matches or beats the stored one. When the selected level
        // is at or past the unlocked count and that count is below 30, one more level is unlocked.
        string a = PlayerPrefs.GetString(MyGamePrefs.LevelStars);
        char[] b = a.ToCharArray();
        int _CurrentStarsGet = TypeCasting.CharToInt(b[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1]);

        if (GameMode == GameModes.Story && StarCount >= _CurrentStarsGet)
        {
            b[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1] = TypeCasting.IntToChar(StarCount, 0);
            PlayerPrefs.SetString(MyGamePrefs.LevelStars, new string(b));

            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) >= PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))
            {
                if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) < 30)
                    PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) + 1);
            }
        }

        // The stars are animated two seconds later, after the complete page has had time to
        // appear.
        Invoke("SetStars", 2.0f);
    }

    /// <summary>
    /// Only the first StarCount stars grow to full scale, with a small stagger: (i + 0.01) / 10
    /// gives delays of 0.001, 0.101 and 0.201 seconds.
    /// </summary>
    public void SetStars()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < StarCount)
            {
                iTween.ScaleTo(Stars[i].gameObject, iTween.Hash(
                    "x", 1,
                    "y", 1,
                    "time", 0.5f,
                    "delay", (i + 0.01) / 10,
                    "easeType", iTween.EaseType.linear, "islocal", true));
            }
        }
    }
    #endregion

    #region ADMOB_SUCCESS_CALLS
    /// <summary>
    /// LC_Properties has already paid CurrentLCCoins once, so paying it again makes the total twice
    /// the payout; the button is hidden so the double cannot be claimed twice.
    /// </summary>
    public void DoubleRewardSucces()
    {
        Text_Rewards.text = string.Empty + (CurrentLCCoins * 2);
        SetCoins(CurrentLCCoins);
        BtnDoubleReward.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// The track follows the unlocked-level count in bands of five: up to 5 gives PlayBG1, 6 to 10
    /// PlayBG2, and so on to PlayBG6 for 26 to 30. A count above 30 plays nothing.
    /// </summary>
    public void Check_PlayBGSounds()
    {
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG1, true);
            else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 6 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG2, true);
            else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG3, true);
            else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG4, true);
            else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG5, true);
            else if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
                SoundsManager.myScript.PlaySound(SoundsManager.Sounds.PlayBG6, true);
        }
    }

    /// <summary>
    /// Uses one saved health pickup for Player_Male2 or Player_Male, each with its own stock,
    /// adding 50 health. It requires a stock that is not 0, health at or below 50, and no earlier
    /// use this scene. With no branch for the female fighter, the button does nothing while she
    /// plays.
    /// </summary>
    public void FillHealth()
    {
        _iSpiderHealthval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSpider);
        _iSuperManHealthval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HealthvalSuperMan);

        if (PlayArea_Controller.myScript.MyPlayer == Player_Male2)
        {
            if (_iSuperManHealthval != 0 && PlayerController.myScript.PlayerHealth <= 50f && !mb_UsedHealth)
            {
                _iSuperManHealthval--;
                PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSuperMan, _iSuperManHealthval);
                PlayerController.myScript.PlayerHealth += 50f;
                CheckPlayerLifeBar();
                mb_UsedHealth = true;
                mg_HealthBtn.SetActive(false);
            }
        }

        else if (PlayArea_Controller.myScript.MyPlayer == Player_Male)
        {
            if (_iSpiderHealthval != 0 && PlayerController.myScript.PlayerHealth <= 50f && !mb_UsedHealth)
            {
                _iSpiderHealthval--;
                PlayerPrefs.SetInt(MyGamePrefs.Upgrade_HealthvalSpider, _iSpiderHealthval);
                PlayerController.myScript.PlayerHealth += 50f;
                CheckPlayerLifeBar();
                mb_UsedHealth = true;
                mg_HealthBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Spends one saved shield of the active male fighter when a shield is not already on. The
    /// shield lasts five seconds, then Disable_ShieldMode pulses it for five more before switching
    /// it off, ten seconds in all.
    /// </summary>
    public void ApplyShield()
    {
        _iSpiderShieldval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSpider);
        _iSuperManShieldval = PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan);

        if (PlayArea_Controller.myScript.MyPlayer == Player_Male2)
        {
            if (_iSuperManShieldval != 0 && !PlayerController.myScript.mb_ShieldMode)
            {
                _iSuperManShieldval--;
                PlayerPrefs.SetInt(MyGamePrefs.Upgrade_ShieldvalSuperMan, _iSuperManShieldval);
                PlayerController.myScript.mb_ShieldMode = true;
                PlayerController.myScript.mg_ShieldEffect.SetActive(true);
                mg_ShieldBtn.SetActive(false);
                // Started by name with a 5-second delay, so it can also be stopped by name.
                StartCoroutine("Disable_ShieldMode", 5f);
            }
        }

        else if (PlayArea_Controller.myScript.MyPlayer == Player_Male)
        {
            if (_iSpiderShieldval != 0 && !PlayerController.myScript.mb_ShieldMode)
            {
                _iSpiderShieldval--;
                PlayerPrefs.SetInt(MyGamePrefs.Upgrade_ShieldvalSpider, _iSpiderShieldval);
                PlayerController.myScript.mb_ShieldMode = true;
                PlayerController.myScript.mg_ShieldEffect.SetActive(true);
                mg_ShieldBtn.SetActive(false);
                StartCoroutine("Disable_ShieldMode", 5f);
            }
        }
    }

    /// <summary>
    /// First wait is the full shield time; the ping-pong scale then signals the final five seconds
    /// before mb_ShieldMode is cleared and the effect hidden.
    /// </summary>
    IEnumerator Disable_ShieldMode(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        iTween.ScaleTo(PlayerController.myScript.mg_ShieldEffect.gameObject, iTween.Hash(
            "x", 0.6f,
            "y", 0.6f,
            "z", 0.6f,
            "time", 0.5f,
            "looptype", iTween.LoopType.pingPong,
            "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(5f);

        PlayerController.myScript.mb_ShieldMode = false;
        PlayerController.myScript.mg_ShieldEffect.SetActive(false);
    }

    #region NEW_CODE
    /// <summary>
    /// Routes UI buttons by name to ExternalInterfaceHandler with the callback that handles the
    /// result; a name not listed does nothing. Rate and share success wait one second before
    /// Load_NextLevel, and cancel loads at once.
    /// </summary>
    public void OnBtnClick(string _str)
    {
        switch (_str)
        {
            case "Btn_WatchVideoResume":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, VideoCallback);
                break;

            case "Btn_WatchVideo":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, FreeCoinsCallBack);
                break;

            case "Btn_DbleReward":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RewardVideoAds, VideoCallback);
                break;

            case "Btn_FBLike":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBLike, null);
                break;

            case "Btn_FBShare":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, VideoCallback);
                break;

            case "Btn_MG":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                break;

            case "Btn_RateSuccess":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate, null);
                Tween_RatePopUp.myScript.Tween_Out();
                Invoke("Load_NextLevel", 1f);
                break;

            case "Btn_RateCancel":
                Tween_RatePopUp.myScript.Tween_Out();
                Load_NextLevel();
                break;

            case "Btn_ShareSuccess":
                Tween_SharePopUp.myScript.Tween_Out();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, VideoCallback);
                Invoke("Load_NextLevel", 1f);
                break;

            case "Btn_ShareCancel":
                Tween_SharePopUp.myScript.Tween_Out();
                Load_NextLevel();
                break;

            case "Btn_UnlckLevels":
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InappCallBack);
                break;
        }
    }

    public void FreeCoinsCallBack(eBUTTON_CALL_STATE _state)
    {
        Debug.Log("FREE COINS");
    }

    /// <summary>
    /// Only UnlockAllLevels changes anything: it sets the unlocked count to 30, the same cap
    /// LC_Properties keeps.
    /// </summary>
    public void InappCallBack(eBUTTON_CALL_STATE _callBack)
    {
        Debug.Log("INAPP CHECKING");
        switch (_callBack)
        {
            case eBUTTON_CALL_STATE.LevelSelect:
                break;
            case eBUTTON_CALL_STATE.Rate:
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 30);
                break;
            case eBUTTON_CALL_STATE.RemoveAds:
                break;
        }
    }

    /// <summary>
    /// Only two results act: RewardVideoAds doubles the level reward and ResumeVideoAds continues
    /// play with a life; the others are ignored.
    /// </summary>
    public void VideoCallback(eBUTTON_CALL_STATE _callBack)
    {
        switch (_callBack)
        {
            case eBUTTON_CALL_STATE.MoreGames:
                break;
            case eBUTTON_CALL_STATE.CoinVideoAds:
                break;
            case eBUTTON_CALL_STATE.RewardVideoAds:
                DoubleRewardSucces();
                break;
            case eBUTTON_CALL_STATE.ResumeVideoAds:
                ResumeGame_Life();
                break;
            case eBUTTON_CALL_STATE.Rate:
                break;
            case eBUTTON_CALL_STATE.FBLike:
                break;
            case eBUTTON_CALL_STATE.FBShare:
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                break;
            case eBUTTON_CALL_STATE.RemoveAds:
                break;
        }
    }

    /// <summary>
    /// The rate popup takes priority over the share popup for the selected level, and with neither
    /// due the next level loads at once.
    /// </summary>
    public void BtnAct_Next()
    {
        if (ExternalInterfaceHandler.Instance.getRateShareStatus(eBUTTON_CALL_STATE.Rate, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Tween_RatePopUp.myScript.Tween_In();
            Text_Rate.text = ExternalInterfaceHandler.Instance.getStringForPopUps(eBUTTON_CALL_STATE.Rate);
        }
        else if (ExternalInterfaceHandler.Instance.getRateShareStatus(eBUTTON_CALL_STATE.FBShare, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Tween_SharePopUp.myScript.Tween_In();
            Text_Share.text = ExternalInterfaceHandler.Instance.getStringForPopUps(eBUTTON_CALL_STATE.FBShare);
        }
        else
        {
            Load_NextLevel();
        }
    }

    /// <summary>
    /// Survival and timer-attack rounds return tagged "Others" and Story or tutorial rounds tagged
    /// "LC", so the menu can tell which page to open.
    /// </summary>
    public void Load_NextLevel()
    {
        Time.timeScale = 1;
        LoadingManager.SceneName = "Menu";

        if (myScript.GameMode == GameModes.Survival || myScript.GameMode == GameModes.TimerAttack)
        {
            MyGamePrefs.CameFrom = "Others";
        }
        else
        {
            MyGamePrefs.CameFrom = "LC";
        }
        Application.LoadLevel("Loading");
    }
    #endregion
}
