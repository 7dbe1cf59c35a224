/*
 * Runs the game's UI flow between the menu, status, talent, battle and result scenes, and the
 * in-battle pause, game-over, relive, stage-unlock and super-bomb shop dialogs. Most screen
 * changes go through ChangeStage, which records the state on the shared GameRunningData instance
 * and then loads a scene or shows a panel. Each transition checks and sets
 * GameRunningData.m_pIns.gLoading first, so a second request made while a load is running is
 * dropped. Purchases follow a string state machine in SMS_Stage: a request sets it, SMSIAPManager
 * is triggered, a result handler records the outcome, and Battle_Comfirm acts on it. Progress,
 * currency and tutorial flags are kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class GameUIController : MonoBehaviour {
    public GameObject BowManager;

    public GameObject LodingGroup;

    public UIPanelManager m_pUIPanelManager;

    public GameObject BattleUIManager;

    public GameObject MenuManager;

    public GameObject TutorialManager;

    public GameObject SkillManager;

    public GameObject SkillGroup;

    public GameObject StagePanel;

    public SpriteText StageNumber;

    public GameObject Fence;

    public GameObject ResultManager;

    public SpriteText CoinsNumber;

    public SpriteText GemsNumber;

    public GameObject EnemyManager;

    public GameObject TalentManager;

    public GameObject StatusManager;

    public GameObject[] Classify;

    /// <summary>
    /// Inspector default count for the Classify objects; nothing in this class reads it.
    /// </summary>
    public int ClassifyNumber = 6;

    public GameObject m_HPMP;

    public GameObject m_UI;

    public GameObject m_Manager;

    public GameObject m_Talent;

    public BitmapFontTextRenderer Coins;

    public UISlider m_MonsterProgress;

    public GameObject m_MonsterProgressObject;

    public GameObject m_GameOverUI;

    public GameObject m_PauseUI;

    public GameObject m_PauseButton;

    public GameObject m_PauseContent;

    public GameObject m_BattleUI;

    public GameObject m_DebugGroup;

    /// <summary>
    /// Set when the game-over state is entered and cleared by BackToGame and Real_Relive; while
    /// true, Invoke_Option still saves coins but does not toggle pause.
    /// </summary>
    private bool bGameOver;

    private bool bShowResult;

    private bool m_pause;

    public GameObject MainLogic;

    private UI_STATE m_State;

    /// <summary>
    /// Time.time at which BackToGame started the stage; Update shows the stage panel once
    /// ShowStageTittleTime seconds have passed since then.
    /// </summary>
    private float ShowStageTittleConuter;

    public float ShowStageTittleTime;

    /// <summary>
    /// Gates the monster progress bar countdown in Update. StartCreateEnemy and an unlock
    /// confirmation set it; EnterTalent and HideBattleUI clear it.
    /// </summary>
    private bool bStartCreate;

    public GameObject m_DebugManager;

    public GameObject FenceObject;

    /// <summary>
    /// Start time and length of the delay that EnterResultDelay arms. Update compares Time.time
    /// against their sum.
    /// </summary>
    private float m_DelayConter;

    private float m_DelayTime;

    /// <summary>
    /// Armed by EnterResultDelay. Update leaves it set until one of its branches runs, so the check
    /// repeats every frame until a branch matches.
    /// </summary>
    private bool m_EnterResult;

    /// <summary>
    /// Set by SetTurnToTalent. On the result screen it lets a Fire1 press load the talent scene.
    /// </summary>
    private bool bTurnToTalent;

    /// <summary>
    /// Value the monster progress bar stops falling at, set through SetProgressDes. The bar only
    /// moves while its value is above this.
    /// </summary>
    private float fProgressDes;

    /// <summary>
    /// Set by AllComplete. On the result screen a Fire1 press then sends the player back to the
    /// main menu with the tutorial flags set.
    /// </summary>
    private bool m_bAllComplete;

    public GameObject ComfirmGroup;

    public GameObject ComfirmButton_Yes;

    public GameObject ComfirmButton_No;

    public GameObject ComfirmButton_Comfirm;

    public GameObject[] ComfirmDiscriptGroup;

    /// <summary>
    /// Purchase dialog state. Values used are "UnlockingStage", "BuyingSuperBomb", "Loading",
    /// "UnlockComplete", "UnlockFailed", "BuySuperBombComplete", "BuySuperBombFailed" and "Null".
    /// CheckAllStageLock opens the unlock panel only while it is empty, and no code in this class
    /// sets it back to empty.
    /// </summary>
    public string SMS_Stage;

    /// <summary>
    /// Selected shop product. Values 0–2 are the CHINA_MOBILE tabs and 3–4 the CHINA_UNICOM tabs.
    /// Battle_Yes, BuyInBattleShop and BuySuperBombComplete each map it to a different value.
    /// </summary>
    private int nSeleted;

    /// <summary>
    /// Shop product entries, indexed 0–4 wherever they are used, so a nonempty array needs at least
    /// five elements.
    /// </summary>
    public GameObject[] Purduct;

    public GameObject BattleShopGroup;

    public SpriteText SuperBombNumber;

    public GameObject m_GameOverPanel;

    public GameObject m_HaveShengShuiObj;

    public GameObject m_NoShengShuiObj;

    public SpriteText m_ShengShuiNumSprite;

    public GameObject m_GameActivePanel;

    /// <summary>
    /// Fraction of the progress bar removed per second. At the default of 0.05 a full bar would
    /// drain in 20 seconds; NextLevel replaces it with a per-level rate.
    /// </summary>
    private float ProgressMoveSpeed = 0.05f;

    /// <summary>
    /// Writes the new state to GameRunningData before the switch, so a state with no case still
    /// changes the recorded state. UI_BATTLE only starts the scene load and leaves gLoading to its
    /// callers, such as TalentPlay and Menu2Status.
    /// </summary>
    public void ChangeStage(UI_STATE state) {
        GameRunningData.m_pIns.m_State = state;

        switch (state) {

            case UI_STATE.UI_TALENT:
                // Clears bows, active enemies and effects, and resets the time scale, before the
                // talent screen is built.
                RestartLogic();
                EnterTalent();
                break;

            case UI_STATE.UI_RESULT:
                // Fence is sent GetHP before the Result scene starts loading.
                Fence.SendMessage("GetHP");
                GameRunningData.m_pIns.gLoading = true;
                LodingGroup.SetActive(true);
                Application.LoadLevelAsync("Result");
                break;

            case UI_STATE.UI_GAMEOVER:
                Debug.Log(":   finish: ");
                bGameOver = true;

                ShowGameOverPanel();

                SoundController.m_pIns.PlaySoundByName("Fail");

                // Game over sets music volume to 0. ShowMenu, EnterStatus and Real_Relive set it
                // back to 1.
                AudioManager.m_pIns.UpdateMusicVolume(0);

                break;
            case UI_STATE.UI_BATTLE:
                Application.LoadLevelAsync("Battle");
                break;

            case UI_STATE.UI_STATUS:
                EnterStatus();
                break;

            case UI_STATE.UI_MENU:
                ShowMenu();
                HideStatus();
                break;
        }
    }

    /// <summary>
    /// Each scene-change helper follows the same pattern: return if a load is already running,
    /// record the target state, set gLoading, show the loading group, then start the asynchronous
    /// load.
    /// </summary>
    private void Load2MainMenu() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        GameRunningData.m_pIns.m_State = UI_STATE.UI_MENU;
        GameRunningData.m_pIns.gLoading = true;
        LodingGroup.SetActive(true);
        Application.LoadLevelAsync("MainMenu");
    }

    private void Menu2Status() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        // A stored "Tutorial" value of exactly 1 routes the player into a fresh tutorial battle. A
        // missing key reads as 0 and goes to the status screen.
        if (PlayerPrefs.GetInt("Tutorial") == 1) {
            GameRunningData.m_pIns.gLoading = true;
            LodingGroup.SetActive(true);
            InitBattleTeach();
        }
        else {
            ChangeStage(UI_STATE.UI_STATUS);
        }
    }

    private void Status2Talent() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        GameRunningData.m_pIns.m_State = UI_STATE.UI_TALENT;
        GameRunningData.m_pIns.gLoading = true;
        LodingGroup.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        Application.LoadLevelAsync("Talent");
    }

    /// <summary>
    /// Goes back to the status screen by loading the MainMenu scene with UI_STATUS recorded as the
    /// state.
    /// </summary>
    private void Talent2Status() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        GameRunningData.m_pIns.m_State = UI_STATE.UI_STATUS;

        Debug.Log(":    GameRunningData.m_pIns.m_State" + GameRunningData.m_pIns.m_State);
        GameRunningData.m_pIns.gLoading = true;
        LodingGroup.SetActive(true);
        Application.LoadLevelAsync("MainMenu");
    }

    /// <summary>
    /// Unlike the other transitions, this shows the result through ResultManager in the current
    /// scene instead of loading a scene.
    /// </summary>
    private void Battle2Result() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        GameRunningData.m_pIns.gLoading = true;
        LodingGroup.SetActive(true);
        ShowResult();
    }

    private void Start() {
        LodingGroup.SetActive(false);
        bGameOver = false;
        bShowResult = false;
        m_bAllComplete = false;
        m_pause = false;
        fProgressDes = 0;
        bTurnToTalent = false;

        if (m_MonsterProgress != null) {
            m_MonsterProgress.Value = 1;
        }

        // A completed game on record starts the all-complete tutorial at once.
        if (GameRunningData.m_pIns.AllComplete) {
            AllComplete();
        }

        // The purchase marker is stored as INT_GET_1MAO_GIFT + INT_MASK by
        // callback_GiftPack1Mao_Result and is read back here by subtracting the mask. A match
        // hides the gift pack object.
        if (PlayerPrefs.GetInt("Buy1MaoSuccess", 0) - Common.INT_MASK == Common.INT_GET_1MAO_GIFT) {
            Control1MaoObject(false);
        }
        else {
            Control1MaoObject(true);
        }


        if (Purduct.Length != 0) {
            // The default label falls into the CHINA_MOBILE case, so every channel except
            // CHINA_UNICOM shows products 0–2 and hides 3–4.
            switch (SMSIAPManager.m_pIns.payChannel) {
                case PAY_CHANNEL.CHINA_MOBILE:
                default:
                    Purduct[0].SetActive(true);
                    Purduct[1].SetActive(true);
                    Purduct[2].SetActive(true);

                    Purduct[3].SetActive(false);
                    Purduct[4].SetActive(false);
                    break;
                case PAY_CHANNEL.CHINA_UNICOM:
                    Purduct[0].SetActive(false);
                    Purduct[1].SetActive(false);
                    Purduct[2].SetActive(false);

                    Purduct[3].SetActive(true);
                    Purduct[4].SetActive(true);
                    break;
            }
        }
    }

    private void Update() {
        // for debugging
        if (Input.GetKeyDown("p")) {
            PauseGame(true);
        }

        if (Input.GetKeyDown("o")) {
            PauseGame(false);
        }

        // Escape or q toggles pause only in battle, and not during the tutorial, while the shop or
        // a confirm dialog is open, or while an unlock or bomb purchase is in progress.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown("q")) {
            if (GameRunningData.m_pIns.m_State == UI_STATE.UI_BATTLE) {
                if (GameRunningData.m_pIns.g_IsTutorial
                    || BattleShopGroup.activeSelf
                    || ComfirmGroup.activeSelf
                    || SMS_Stage == "UnlockingStage"
                    || SMS_Stage == "BuyingSuperBomb") {
                    return;
                }
                // 第一关特殊处理
                if (GameRunningData.m_pIns.m_CurrentStage > 1) {
                    Invoke_Option();
                }
                else if (m_PauseButton.activeSelf) {
                    Invoke_Option();
                }
            }
        }

        if (GameRunningData.m_pIns.m_State == UI_STATE.UI_RESULT) {
            // Forced every frame on the result screen, so any pause carried over from the battle
            // does not freeze it.
            Time.timeScale = 1;
            // This check comes before the talent check and returns, so when both flags are set, a
            // click follows the all-complete route.
            if (m_bAllComplete && Input.GetButtonDown("Fire1")) {
                GameRunningData.m_pIns.g_IsTutorial = true;
                GameRunningData.m_pIns.g_TeachStep = 17;

                // Writes 1 back to "Tutorial", overriding the 0 that AllComplete stored, so the
                // next menu visit takes the tutorial branch of Menu2Status.
                PlayerPrefs.SetInt("Tutorial", 1);

                m_bAllComplete = false;
                Load2MainMenu();
                return;
            }

            if (bTurnToTalent && Input.GetButtonDown("Fire1")) {
                SoundController.m_pIns.PlaySoundByName("Button_Menu");
                Status2Talent();
            }
        }

        // Once the title delay has passed, this runs on every battle frame while the conditions
        // hold. CheckAllStageLock's SMS_Stage test keeps the unlock panel from being opened again.
        if (
            GameRunningData.m_pIns.m_State == UI_STATE.UI_BATTLE
            && Application.loadedLevelName == "Battle"
            && EnemyManager.active
            && Time.time > ShowStageTittleConuter + ShowStageTittleTime) {
            m_pUIPanelManager.BringIn("PanelTemple");
            CheckAllStageLock();
        }

        // Steps the bar down at a rate that Time.deltaTime scales, so it stops while
        // Time.timeScale is 0. It never drops below 0.05. Example: at 0.0138 per second and a 0.02
        // s frame, each frame removes about 0.00028.
        if (bStartCreate && m_MonsterProgress && m_MonsterProgress.Value > fProgressDes) {
            m_MonsterProgress.Value -= ProgressMoveSpeed * Time.deltaTime;
            if (m_MonsterProgress.Value <= 0.05f) {
                m_MonsterProgress.Value = 0.05f;
            }
        }

        // Handles the delay armed by EnterResultDelay. Tutorial steps 7 and 10 hand control to the
        // tutorial manager instead of ending the battle.
        if (Time.time > m_DelayConter + m_DelayTime && m_EnterResult) {
            if (GameRunningData.m_pIns.g_TeachStep == 7) {
                TutorialManager.SendMessage("StartTeachEnemy_01");
                m_EnterResult = false;
                return;
            }

            if (GameRunningData.m_pIns.g_TeachStep == 10) {
                TutorialManager.SendMessage("FinishTechEnemy");
                m_EnterResult = false;
                return;
            }
            // If the state is no longer battle or a load is running, m_EnterResult stays set and
            // the check runs again next frame.
            if (GameRunningData.m_pIns.m_State == UI_STATE.UI_BATTLE && !GameRunningData.m_pIns.gLoading) {
                ChangeStage(UI_STATE.UI_RESULT);
                m_EnterResult = false;
            }
        }
    }

    
    
    
    /// <summary>
    /// Moves to the result screen at once, with no delay, loading check or tutorial branching.
    /// </summary>
    private void EnemyManagerCall() {
        ChangeStage(UI_STATE.UI_RESULT);
        m_EnterResult = false;
    }

    /// <summary>
    /// Resets saved progress and combat values to fresh-start numbers, starts the tutorial at step
    /// 0, then loads the battle scene. Menu2Status sets gLoading before calling this.
    /// </summary>
    private void InitBattleTeach() {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Coins", 150);
        PlayerPrefs.SetInt("Gems", 2);
        PlayerPrefs.SetInt("PlayerLevel", 1);

        GameRunningData.m_pIns.m_CurrentStage = 1;

        GameRunningData.m_pIns.g_IsTutorial = true;
        GameRunningData.m_pIns.g_TeachStep = 0;

        GameRunningData.m_pIns.TalentHP = 100;
        GameRunningData.m_pIns.WeaponAP = 31;
        GameRunningData.m_pIns.WeaponRate = 0.45f;

        GameRunningData.m_pIns.CriticalRate = 0;
        GameRunningData.m_pIns.JiTuiTime = 0;
        GameRunningData.m_pIns.MultiArrowDamage = 100;

        PlayerPrefs.SetInt("TeachTalent", 0);
        PlayerPrefs.SetInt("TeachMagic", 0);
        PlayerPrefs.SetInt("TeachWeapon", 0);

        ChangeStage(UI_STATE.UI_BATTLE);
    }

    /// <summary>
    /// Starts monster waves and resets the progress bar to full, except on a locked stage of a game
    /// that has not been activated. In that case it returns with bStartCreate still false, so the
    /// bar stays frozen until Battle_Comfirm handles "UnlockComplete".
    /// </summary>
    private void StartCreateEnemy() {

        // 没有解锁，打完当前stage，需要等待解锁
        int AllStageUnlock = PlayerPrefs.GetInt("UnlockAllStage") - Common.INT_MASK;
        // Activation is stored as INT_ACTIVE_GAME + INT_MASK by UnlockStageComplete and compared
        // here after subtracting the mask.
        if (GameRunningData.m_pIns.m_CurrentStage >= GameRunningData.m_pIns.StageLocked && AllStageUnlock != Common.INT_ACTIVE_GAME) {
            return;
        }
        bStartCreate = true;
        m_MonsterProgress.Value = 1;
        EnemyManager.SendMessage("NextLevel");
    }

    public void SetProgressDes(float ProgressDes) {
        fProgressDes = ProgressDes;
    }

    /// <summary>
    /// Reloads level, EXP and coins from PlayerPrefs and clears the per-stage kill count and result
    /// timer. It then sets how fast the monster bar drains for the saved level.
    /// </summary>
    public void NextLevel() {
        GameRunningData.m_pIns.GameSpeed = 1;

        GameRunningData.m_pIns.g_PlayerLevel = PlayerPrefs.GetInt("PlayerLevel");
        GameRunningData.m_pIns.g_CurrentEXP = PlayerPrefs.GetInt("CurrentEXP");
        GameRunningData.m_pIns.m_GlobleCoins = PlayerPrefs.GetInt("Coins");
        GameRunningData.m_pIns.m_Killed = 0;

        m_DelayConter = 0;
        m_DelayTime = 0;
        m_EnterResult = false;
        fProgressDes = 0;
        m_MonsterProgress.controlIsEnabled = false;

        float AllStageTime = 55;
        float StageTimeEnd = 160.0f;
        int Level = PlayerPrefs.GetInt("Level");
        // Stage length grows linearly from 55 seconds at level 0 toward 160 at MAX_STAGE. Example:
        // with MAX_STAGE 35 and level 7, 55 + 7 × (105 / 35) = 76 seconds.
        float FrequencyTime = AllStageTime + Level * ((StageTimeEnd - AllStageTime) / GameRunningData.m_pIns.MAX_STAGE);
        // The bar empties in 95% of the stage length. Example: for 76 seconds, 1 / 72.2 ≈ 0.0139
        // per second.
        ProgressMoveSpeed = (1.0f / (FrequencyTime * 0.95f));

        GameRunningData.m_pIns.m_Killed = 0;
        FreshCoins();

        if (Coins) {
            Coins.text = PlayerPrefs.GetInt("Coins") + string.Empty;
        }
    }

    public void TalentBackToMenu() {
        ChangeStage(UI_STATE.UI_MENU);
        InitPrefsInMainLogic();
    }

    public void InitPrefsInMainLogic() {
        MainLogic.SendMessage("InitPrefs");
    }

    /// <summary>
    /// Blocked while the talent tutorial step is zero or above, and while a load is running.
    /// Otherwise it shows the loading group and enters battle.
    /// </summary>
    public void TalentPlay() {
        if (GameRunningData.m_pIns.g_TeachStep_Talent >= 0) {
            return;
        }

        if (GameRunningData.m_pIns.gLoading) {
            return;
        }

        GameRunningData.m_pIns.gLoading = true;
        LodingGroup.SetActive(true);

        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        ChangeStage(UI_STATE.UI_BATTLE);
    }

    public void msg_FnishGame(bool finish) {
        ChangeStage(UI_STATE.UI_GAMEOVER);
    }

    /// <summary>
    /// Saves the running coin count to PlayerPrefs before the game-over check, so coins are stored
    /// even when no pause toggle follows.
    /// </summary>
    public void Invoke_Option() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }

        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        PlayerPrefs.SetInt("Coins", GameRunningData.m_pIns.m_GlobleCoins);

        if (bGameOver || bShowResult) {
            return;
        }

        // Toggles on the private m_pause flag, not on Time.timeScale.
        if (!m_pause) {
            PauseGame(true);
        }
        else {
            PauseGame(false);
        }
    }

    public void Invoke_Resume() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }

        PauseGame(false);
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
    }

    /// <summary>
    /// Sends RemoveBow and DestoryActived, clears all effects, hides the game-over UI and sets
    /// Time.timeScale back to 1, making sure the enemy manager is active before it is messaged.
    /// </summary>
    private void RestartLogic() {
        BowManager.SendMessage("RemoveBow");
        EnemyManager.active = true;
        EnemyManager.SendMessage("DestoryActived");
        EffectFactory.m_pInstance.DestoryAllEffect();
        m_GameOverUI.SetActiveRecursively(false);


        Time.timeScale = 1;
    }

    public void Invoke_Replay() {
        // Quitting during tutorial steps 1–11 cancels the tutorial (step −1) and resets the level
        // to 1 before returning to the menu, instead of going to the talent screen.
        if (GameRunningData.m_pIns.g_TeachStep <= 11 && GameRunningData.m_pIns.g_TeachStep > 0) {
            // 取消教学，重新进入教学
            GameRunningData.m_pIns.g_TeachStep = -1;
            // Kills from this run are added to the saved MonsterKilled total and then cleared, so
            // they are not counted twice.
            PlayerPrefs.SetInt("MonsterKilled", PlayerPrefs.GetInt("MonsterKilled") + GameRunningData.m_pIns.m_Killed);
            GameRunningData.m_pIns.m_Killed = 0;
            PlayerPrefs.SetInt("Level", 1);

            Load2MainMenu();
            return;
        }

        PlayerPrefs.SetInt("MonsterKilled", PlayerPrefs.GetInt("MonsterKilled") + GameRunningData.m_pIns.m_Killed);
        GameRunningData.m_pIns.m_Killed = 0;

        Status2Talent();
    }

    public void Invoke_Menu() {
        // Uses the same tutorial-cancel rule as Invoke_Replay, but does not add this run's kills
        // to the saved total.
        if (GameRunningData.m_pIns.g_TeachStep <= 11 && GameRunningData.m_pIns.g_TeachStep > 0) {
            // 取消教学，重新进入教学
            GameRunningData.m_pIns.g_TeachStep = -1;
            PlayerPrefs.SetInt("Level", 1);

            GameRunningData.m_pIns.g_TeachStep = -1;
        }
        ChangeStage(UI_STATE.UI_MENU);
    }

    public void PauseGame(bool bPause) {
        m_pause = bPause;

        if (bPause) {
            // Pausing sets Time.timeScale to 0. The resume branch does not write Time.timeScale;
            // it sends SpeedUp to SkillManager.
            Time.timeScale = 0;
            m_PauseButton.active = false;
            m_PauseUI.SetActiveRecursively(true);

            m_DebugGroup.SendMessage("DebugStart");

            AudioManager.m_pIns.SetPause(true);
        }
        else {
            m_PauseButton.active = true;
            m_PauseUI.SetActiveRecursively(false);
            SkillManager.SendMessage("SpeedUp");
            m_DebugGroup.SendMessage("DebugFinish");

            AudioManager.m_pIns.SetPause(false);
        }
    }

    private void OnGUI() {
        if (GameRunningData.m_pIns.m_State == UI_STATE.UI_GAMEOVER) {
            if (Input.GetButtonDown("Fire1")) {
            }
        }

        if (Input.GetKey("a")) {
        }
    }

    /// <summary>
    /// Coins come from the running total in GameRunningData and gems straight from PlayerPrefs.
    /// </summary>
    private void FreshCoins() {
        CoinsNumber.Text = GameRunningData.m_pIns.m_GlobleCoins + string.Empty;
        GemsNumber.Text = PlayerPrefs.GetInt("Gems") + string.Empty;
    }

    /// <summary>
    /// Sets the timer fields only. Without m_EnterResult set, Update takes no action on them.
    /// </summary>
    private void EnterTalentDelay(float DelayTime) {
        m_DelayTime = DelayTime;
        m_DelayConter = Time.time;
    }

    /// <summary>
    /// Arms the delayed branch in Update, which after DelayTime seconds either advances the
    /// tutorial or moves to the result screen.
    /// </summary>
    private void EnterResultDelay(float DelayTime) {
        m_DelayTime = DelayTime;
        m_DelayConter = Time.time;
        m_EnterResult = true;
    }

    private void Invoke_EnterTalent() {
        // During the tutorial, the talent screen can be entered only at step 16, which also starts
        // the talent tutorial.
        if (GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.g_TeachStep != 16) {
            return;
        }
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        if (GameRunningData.m_pIns.g_IsTutorial && GameRunningData.m_pIns.g_TeachStep == 16) {
            GameRunningData.m_pIns.g_IsTutorial = true;
            TutorialManager.SendMessage("StartTutorial_Talent");
        }
        ChangeStage(UI_STATE.UI_TALENT);
    }

    private void EnterTalent() {
        // Reactivates the enemy manager before the talent screen is set up.
        if (!EnemyManager.active) {
            EnemyManager.active = true;
        }
        HideStatus();
        bStartCreate = false;
        ResultManager.SendMessage("HideResult");
        BowManager.SendMessage("HideBow");
        HideBattleUI();
        TalentManager.SendMessage("ShowTalent");
        m_DebugGroup.SendMessage("DebugFinish");
        MenuManager.SendMessage("ShowBackground");
        MenuManager.SendMessage("StopRoll");
        // Needs an object tagged "Debug" in the scene. FindGameObjectWithTag returns null
        // otherwise, and the SendMessage on the next line would then throw.
        GameObject DebugManager = GameObject.FindGameObjectWithTag("Debug");
        DebugManager.SendMessage("ChangeConter", false);

        // Shifts the stage panel 3000 units along x. The shift is relative, so each call moves it
        // another 3000.
        StagePanel.transform.position = new Vector3(StagePanel.transform.position.x + 3000,
                                                    StagePanel.transform.position.y, StagePanel.transform.position.z);
    }

    private void HideTalent() {
    }

    private void ShowMenu() {
        AudioManager.m_pIns.UpdateMusicVolume(1);
        HideStatus();
        // Any positive saved "Tutorial" value turns tutorial mode on for the menu.
        if (PlayerPrefs.GetInt("Tutorial") > 0) {
            GameRunningData.m_pIns.g_IsTutorial = true;
        }
        else {
            GameRunningData.m_pIns.g_IsTutorial = false;
        }
    }

    private void HideMenu() {
        MenuManager.SendMessage("HideMenu");
    }

    private void HideMonsterProgress() {
        // Moves the bar up 50 units relative to where it is. ShowMonsterProgress puts it back at a
        // fixed position.
        m_MonsterProgressObject.transform.position = new Vector3(m_MonsterProgressObject.transform.position.x,
                                                                 m_MonsterProgressObject.transform.position.y + 50,
                                                                 m_MonsterProgressObject.transform.position.z);
    }

    private void ShowMonsterProgress() {
        m_MonsterProgressObject.transform.position = new Vector3(-2444.931f,
                                                                 188.848f, -10.74542f);
    }

    private void HideBattleUI() {
        bStartCreate = false;
        BattleUIManager.SendMessage("HideBattleUI");
    }

    private void ShowUI() {
    }

    /// <summary>
    /// Sets up a battle stage. Order matters: NextLevel reloads the saved values, then
    /// m_CurrentStage is set from "Level" before StartCreateEnemy reads it for its lock check.
    /// </summary>
    private void BackToGame() {
        int CurLevel = PlayerPrefs.GetInt("Level");
        StageNumber.Text = CurLevel + string.Empty;
        Time.timeScale = 1;

        BowManager.SendMessage("ShowBow");
        ShowUI();
        bGameOver = false;

        BattleUIManager.SendMessage("ShowBattleUI");
        m_GameOverUI.SetActiveRecursively(false);
        EnemyManager.SendMessage("ResetLogic");
        EnemyManager.SendMessage("GetEnemyInfo");

        Fence.SendMessage("ResetLogic");
        NextLevel();

        GameRunningData.m_pIns.m_CurrentStage = PlayerPrefs.GetInt("Level");
        if (!GameRunningData.m_pIns.g_IsTutorial) {
            // The stage-begin panel is skipped in tutorial mode.
            m_pUIPanelManager.BringIn("StageBegin");
        }

        // Starts the delay that Update uses before showing the stage panel and checking the stage
        // lock.
        ShowStageTittleConuter = Time.time;
        SkillManager.SendMessage("InitAll");
        SkillManager.SendMessage("Init");
        SkillManager.SendMessage("RestartAll");
        GameObject DebugManager = GameObject.FindGameObjectWithTag("Debug");
        DebugManager.SendMessage("ChangeConter", true);
        m_DebugManager.SendMessage("SetbControllerDebug", true);
        MusicController.m_pIns.PlayMusicByIndex(2, true);
        StartCreateEnemy();

        FreshSuperBombNumber();
    }

    /// <summary>
    /// Saves coins before ResultManager shows the results.
    /// </summary>
    private void ShowResult() {
        PlayerPrefs.SetInt("Coins", GameRunningData.m_pIns.m_GlobleCoins);
        Time.timeScale = 1;
        ResultManager.SendMessage("ShowResult");
    }

    private void ClearEffect() {
        // Needs an object tagged "SkillUIController". It stops its creation, then destroys every
        // object tagged "FireBomb".
        GameObject SkillUIController = GameObject.FindWithTag("SkillUIController");
        SkillUIController.SendMessage("StopCreate");
        GameObject[] Effects = GameObject.FindGameObjectsWithTag("FireBomb");
        foreach (GameObject Effect in Effects) {
            Destroy(Effect);
        }
    }

    private void Invoke_UseGem() {
        if (GameRunningData.m_pIns.gLoading) {
            return;
        }
        // In tutorial mode a gem can be spent only at step 4 while time is stopped. That use also
        // tells the tutorial manager the step is done.
        if (GameRunningData.m_pIns.g_IsTutorial) {
            if (GameRunningData.m_pIns.g_TeachStep == 4 && Time.timeScale < 0.0001f) {
                GameObject mTutorialManager = GameObject.Find("TutorialManager");
                mTutorialManager.SendMessage("TeachUseMeatFinish");
            }
            else {
                return;
            }
        }

        int Gems = PlayerPrefs.GetInt("Gems");

        if (Gems > 0) {
            Fence m_Fence = Fence.GetComponent("Fence") as Fence;
            // A gem is not spent when mana is already at or above the base value.
            if (m_Fence.m_MP >= m_Fence.m_BaseMP) {
                Debug.Log(":  Enough Mana  ");
                return;
            }
            MsgRecoverMana m_MSG_RecoverMana = new MsgRecoverMana();
            // Bonus mana is a percentage on top of the base amount, plus 1 after truncation.
            // Example: base 50 and g_ExtraMana 50 give (int)(50 × 1.5) + 1 = 76.
            m_MSG_RecoverMana.m_Mana = (int)(GameRunningData.m_pIns.UseMeatRecoverMana * (1 + GameRunningData.m_pIns.g_ExtraMana * 0.01f)) +
                                        1;
            Fence.SendMessage("MSG_Game", m_MSG_RecoverMana);

            // The gem is deducted and the MeatUsed counter increased only after the mana message
            // has been sent.
            Gems--;
            PlayerPrefs.SetInt("Gems", Gems);

            PlayerPrefs.SetInt("MeatUsed", PlayerPrefs.GetInt("MeatUsed") + 1);

            FreshCoins();
        }
    }

    private void test() {
        Debug.Log("test :    ");
    }

    private void EnterStatus() {
        AudioManager.m_pIns.UpdateMusicVolume(1);
        if (GameRunningData.m_pIns.g_TeachStep_Talent >= 0) {
            Debug.Log(":   GameRunningData.m_pIns.g_TeachStep_Talent >=0 ");
        }

        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        StatusManager.SendMessage("OpenStatus");
        // Tutorial step 11 starts the status tutorial when the status screen opens.
        if (GameRunningData.m_pIns.g_TeachStep == 11) {
            TutorialManager.SendMessage("StartTutorial_Status");
        }
    }

    private void HideStatus() {
        StatusManager.SendMessage("HideStatus");
    }

    private void SetTurnToTalent() {
        bTurnToTalent = true;
    }

    /// <summary>
    /// Marks the game as complete and starts the all-complete tutorial at step 17. It stores
    /// "Tutorial" as 0; the result-screen click in Update later stores it as 1.
    /// </summary>
    private void AllComplete() {
        m_bAllComplete = true;

        GameRunningData.m_pIns.g_IsTutorial = true;
        GameRunningData.m_pIns.g_TeachStep = 17;

        PlayerPrefs.SetInt("Tutorial", 0);
        TutorialManager.SendMessage("StartTutorial_AllComplete");
    }

    /// <summary>
    /// Moves the tutorial player to stage 2 and leaves for the status screen through the MainMenu
    /// scene.
    /// </summary>
    private void Tutorial_Turn2Status() {
        PlayerPrefs.SetInt("Level", 2);
        GameRunningData.m_pIns.m_CurrentStage = 2;
        GameRunningData.m_pIns.g_IsTutorial = true;

        Talent2Status();
    }

    private void CheckAllStageLock() {
        int AllStageUnlock = PlayerPrefs.GetInt("UnlockAllStage") - Common.INT_MASK;
        // Like StartCreateEnemy's lock test, but also skipped in tutorial mode and while a
        // purchase dialog is already running.
        if (GameRunningData.m_pIns.m_CurrentStage >= GameRunningData.m_pIns.StageLocked && !GameRunningData.m_pIns.g_IsTutorial && AllStageUnlock != Common.INT_ACTIVE_GAME
            && SMS_Stage == string.Empty) {
            ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.ACTIVE_GAME);
        }
    }

    /* BATTLE_SHOP_INDEX
       BOOM_001 = 6,
       BOOM_002 = 7,
       BOOM_003 = 8,
       ACTIVE_GAME = 9,
     */

    private void ShowUnlockStageGroup(int Index) {
        // Stops skills and bow fire and turns tutorial mode off for every index. ACTIVE_GAME opens
        // the activation panel and waits for the player. The bomb indices, plus 16, go straight to
        // the purchase request with no confirmation step.
        SkillManager.SendMessage("StopAll");

        BowManager.SendMessage("StopShot");

        GameRunningData.m_pIns.g_IsTutorial = false;

        if (Index == (int)BATTLE_SHOP_INDEX.ACTIVE_GAME) {
            SMS_Stage = "UnlockingStage";
            ShowGameActivePanel();
        }
        else if (Index == (int)BATTLE_SHOP_INDEX.BOOM_001 || Index == (int)BATTLE_SHOP_INDEX.BOOM_002
                 || Index == (int)BATTLE_SHOP_INDEX.BOOM_003 || Index == 16) {
            SMS_Stage = "BuyingSuperBomb";
            Battle_Yes();
            return;
        }
    }

    /// <summary>
    /// Acts on the purchase result in SMS_Stage, then always hides the confirm group and sets
    /// SMS_Stage to "Null".
    /// </summary>
    private void Battle_Comfirm() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        if (SMS_Stage == "UnlockComplete") {
            // After unlocking, this does what StartCreateEnemy does, without its lock test, and
            // also clears the tutorial and loading flags and resumes shooting.
            bStartCreate = true;
            m_MonsterProgress.Value = 1;
            EnemyManager.SendMessage("NextLevel");
            GameRunningData.m_pIns.g_IsTutorial = false;
            GameRunningData.m_pIns.gLoading = false;
            BowManager.SendMessage("ResumeShot");

            FreshCoins();
        }
        else if (SMS_Stage == "UnlockFailed") {
            Load2MainMenu();
        }
        else if (SMS_Stage == "BuySuperBombComplete" || SMS_Stage == "BuySuperBombFailed") {
            // After a bomb purchase, with or without success, time is stopped again when the
            // dialog is confirmed.
            Time.timeScale = 0;
        }

        ComfirmGroup.SetActive(false);

        Debug.Log(":  SMS_Stage " + SMS_Stage);
        SMS_Stage = "Null";
    }

    /// <summary>
    /// Turns a pending request into "Loading", hides all three dialog buttons, and calls
    /// SMSIAPManager. A result handler such as UnlockStageComplete or BuySuperBombFailed later
    /// changes the state.
    /// </summary>
    private void Battle_Yes() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        Debug.Log(":  Battle_Yes  ");

        if (SMS_Stage == "UnlockingStage") {
            SMS_Stage = "Loading";
            ComfirmButton_Yes.SetActive(false);
            ComfirmButton_No.SetActive(false);
            ComfirmButton_Comfirm.SetActive(false);
            SMSIAPManager.m_pIns.BuyItemTrigger(0);

            Debug.Log(":  SMS_Stage " + SMS_Stage);
        }
        else if (SMS_Stage == "BuyingSuperBomb") {
            SMS_Stage = "Loading";
            ComfirmButton_Yes.SetActive(false);
            ComfirmButton_No.SetActive(false);
            ComfirmButton_Comfirm.SetActive(false);
            // Product numbers are offset per channel. CHINA_MOBILE selections 0–2 become 7–9;
            // CHINA_UNICOM selections 3–4 become 7–8.
            switch (SMSIAPManager.m_pIns.payChannel) {
                case PAY_CHANNEL.CHINA_MOBILE:
                default:
                    SMSIAPManager.m_pIns.BuyItemTrigger(nSeleted + 7);
                    break;
                case PAY_CHANNEL.CHINA_UNICOM:
                    SMSIAPManager.m_pIns.BuyItemTrigger(nSeleted + 4);
                    break;
            }
        }
        else {
        }
    }

    private void Battle_No() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        ComfirmGroup.SetActive(false);

        // Declining the unlock sends the player back to the main menu. Declining a bomb purchase
        // only clears the state.
        if (SMS_Stage == "UnlockingStage") {
            Load2MainMenu();
            SMS_Stage = "Null";
        }

        if (SMS_Stage == "BuyingSuperBomb") {
            SMS_Stage = "Null";
        }
    }

    /// <summary>
    /// Hides every description entry and all three buttons. Each result handler then shows the one
    /// entry and button it needs.
    /// </summary>
    private void CloseAllDiscript() {
        for (int i = 0; i < ComfirmDiscriptGroup.Length; i++) {
            ComfirmDiscriptGroup[i].SetActive(false);
        }

        ComfirmButton_Yes.SetActive(false);
        ComfirmButton_No.SetActive(false);
        ComfirmButton_Comfirm.SetActive(false);
        Debug.Log(":  SMS_Stage " + SMS_Stage);
    }

    private void UnlockStageComplete() {
        ComfirmGroup.SetActive(true);

        // Stores activation as INT_ACTIVE_GAME + INT_MASK, the form that CheckAllStageLock and
        // StartCreateEnemy decode.
        PlayerPrefs.SetInt("UnlockAllStage", Common.INT_ACTIVE_GAME + Common.INT_MASK);
        SMS_Stage = "UnlockComplete";
        CloseAllDiscript();
        ComfirmButton_Yes.SetActive(false);
        ComfirmButton_No.SetActive(false);
        ComfirmButton_Comfirm.SetActive(true);
        // Uses description entry 13. With 12 and 15 also used here, ComfirmDiscriptGroup needs at
        // least 16 entries.
        ComfirmDiscriptGroup[13].SetActive(true);
        Debug.Log(":  SMS_Stage " + SMS_Stage);

        // Closes the activation panel, which would otherwise keep OnApplicationFocus and
        // OnApplicationPause from pausing.
        _invoke_ActiveGame_Cancel();

        // Activation also grants 10 gems, 2 Water and 10000 coins. The labels are refreshed right
        // after.
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 10);
        PlayerPrefs.SetInt("Water", PlayerPrefs.GetInt("Water") + 2);

        GameRunningData.m_pIns.m_GlobleCoins += 10000;
        FreshCoins();

        FlurryManager.m_pIns.LogEvent("UnlockAllStageComplete");

        MobclickAgent.onEvent("ActiveGameResult");

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(string.Empty, string.Empty);
        TalkingDataGA.OnEvent("ActiveGameResult", dic);

    }

    private void FreshSuperBombNumber() {
        SuperBombNumber.Text = "x" + PlayerPrefs.GetInt("SuperBomb");
    }

    /// <summary>
    /// Sets the failure description and the confirm button only. ComfirmGroup's visibility is not
    /// changed here.
    /// </summary>
    private void UnlockStageFailed() {
        SMS_Stage = "UnlockFailed";
        CloseAllDiscript();
        ComfirmButton_Yes.SetActive(false);
        ComfirmButton_No.SetActive(false);
        ComfirmButton_Comfirm.SetActive(true);
        ComfirmDiscriptGroup[15].SetActive(true);
    }

    /// <summary>
    /// Reopens the activation panel through the same path as the stage lock check.
    /// </summary>
    private void UnlockStageCancel() {
        CloseAllDiscript();
        ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.ACTIVE_GAME);
    }

    /// <summary>
    /// Stops time and highlights the first product for the channel, matching the preselected
    /// nSeleted value.
    /// </summary>
    private void OpenBattleShop() {
        Time.timeScale = 0;
        BattleShopGroup.SetActive(true);
        int m_PurductIndex;
        switch (SMSIAPManager.m_pIns.payChannel) {
            case PAY_CHANNEL.CHINA_MOBILE:
            default:
                nSeleted = 0;
                for (m_PurductIndex = 0; m_PurductIndex < 3; m_PurductIndex++) {
                    Purduct[m_PurductIndex].SendMessage("HideHalo");
                }
                Purduct[0].SendMessage("ShowHalo");
                break;
            case PAY_CHANNEL.CHINA_UNICOM:
                nSeleted = 3;
                Purduct[4].SendMessage("HideHalo");
                Purduct[3].SendMessage("ShowHalo");
                break;
        }
    }

    /// <summary>
    /// Restores time, resumes shooting and sends TrunToSpeed_01 to the battle UI.
    /// </summary>
    private void CloseBattleShop() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        Time.timeScale = 1;
        BattleShopGroup.SetActive(false);
        BowManager.SendMessage("ResumeShot");
        BattleUIManager.SendMessage("TrunToSpeed_01");
    }

    private void BuyInBattleShop() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        // Selections 0 and 3 both request BOOM_001, and selection 4 uses index 16. All of them
        // take ShowUnlockStageGroup's bomb-purchase branch. Any other value does nothing.
        if (nSeleted == 0) {
            ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.BOOM_001);
        }
        else if (nSeleted == 1) {
            ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.BOOM_002);
        }
        else if (nSeleted == 2) {
            ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.BOOM_003);
        }
        else if (nSeleted == 3) {
            ShowUnlockStageGroup((int)BATTLE_SHOP_INDEX.BOOM_001);
        }
        else if (nSeleted == 4) {
            ShowUnlockStageGroup(16);
        }
    }

    /// <summary>
    /// Each tab handler records its selection and moves the highlight within its channel's group:
    /// 0–2 for CHINA_MOBILE, 3–4 for CHINA_UNICOM.
    /// </summary>
    private void Tab_01_SuperBomb01() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        nSeleted = 0;
        for (int i = 0; i < 3; i++) {
            Purduct[i].SendMessage("HideHalo");
        }

        Purduct[0].SendMessage("ShowHalo");
    }

    private void Tab_01_SuperBomb02() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        nSeleted = 1;
        for (int i = 0; i < 3; i++) {
            Purduct[i].SendMessage("HideHalo");
        }

        Purduct[1].SendMessage("ShowHalo");
    }

    private void Tab_01_SuperBomb03() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        nSeleted = 2;
        for (int i = 0; i < 3; i++) {
            Purduct[i].SendMessage("HideHalo");
        }

        Purduct[2].SendMessage("ShowHalo");
    }

    private void Tab_01_SpuerBomb04() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        nSeleted = 3;
        Purduct[4].SendMessage("HideHalo");
        Purduct[3].SendMessage("ShowHalo");
    }

    private void Tab_01_SpuerBomb05() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        nSeleted = 4;
        Purduct[3].SendMessage("HideHalo");
        Purduct[4].SendMessage("ShowHalo");
    }

    private void BuySuperBombComplete() {
        // Bombs granted per selection: 0→1, 1→5, 2→10, 3→1, 4→50. Any other value adds 0.
        int SuperBombNumber = 0;
        if (nSeleted == 0) {
            SuperBombNumber = 1;
        }
        else if (nSeleted == 1) {
            SuperBombNumber = 5;
        }
        else if (nSeleted == 2) {
            SuperBombNumber = 10;
        }
        else if (nSeleted == 3) {
            SuperBombNumber = 1;
        }
        else if (nSeleted == 4) {
            SuperBombNumber = 50;
        }

        PlayerPrefs.SetInt("SuperBomb", PlayerPrefs.GetInt("SuperBomb") + SuperBombNumber);
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("SuperBomb Number", SuperBombNumber.ToString());
        FlurryManager.m_pIns.LogEventWithParameters("PurchaseGold", dic);

        SMS_Stage = "BuySuperBombComplete";
        CloseAllDiscript();
        ComfirmButton_Yes.SetActive(false);
        ComfirmButton_No.SetActive(false);
        ComfirmButton_Comfirm.SetActive(true);
        ComfirmDiscriptGroup[12].SetActive(true);
        FreshSuperBombNumber();
        // Closing the shop sets Time.timeScale to 1. Battle_Comfirm sets it back to 0 when this
        // result is confirmed.
        CloseBattleShop();
    }

    private void BuySuperBombFailed() {
        SMS_Stage = "BuySuperBombFailed";
        CloseAllDiscript();
        ComfirmButton_Yes.SetActive(false);
        ComfirmButton_No.SetActive(false);
        ComfirmButton_Comfirm.SetActive(true);
        // Uses description entry 15, the same one the unlock failure shows.
        ComfirmDiscriptGroup[15].SetActive(true);
    }

    private void BuySuperBombCancel() {
        ComfirmGroup.SetActive(false);
        CloseAllDiscript();
    }

    /// <summary>
    /// When focus is lost in a battle past level 1 outside the tutorial, this calls the pause
    /// toggle. It skips the call when time is already stopped or a purchase or activation dialog is
    /// open.
    /// </summary>
    private void OnApplicationFocus(bool focus) {
        Debug.Log(":   OnApplicationFocus " + focus);
        if (GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE) {
            return;
        }
        if (PlayerPrefs.GetInt("Level") < 2 || GameRunningData.m_pIns.g_IsTutorial) {
            return;
        }

        // Skipping when Time.timeScale is already about 0 keeps the toggle from unpausing a game
        // that is already paused.
        if (Time.timeScale <= 0.00001f) {
            return;
        }

        if (ComfirmGroup.activeSelf) {
            return;
        }
        if (m_GameActivePanel.activeSelf) {
            return;
        }
        if (!focus) {
            Invoke_Option();
        }
    }

    /// <summary>
    /// Uses the same guards as OnApplicationFocus, in a different order. It calls PauseGame(true)
    /// directly, so it can only pause, never toggle.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        Debug.Log(":   OnApplicationPause " + pause);
        if (GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE) {
            return;
        }
        if (ComfirmGroup.activeSelf) {
            return;
        }
        if (PlayerPrefs.GetInt("Level") < 2 || GameRunningData.m_pIns.g_IsTutorial) {
            return;
        }

        if (Time.timeScale <= 0.00001f) {
            return;
        }
        if (m_GameActivePanel.activeSelf) {
            return;
        }
        if (pause) {
            PauseGame(true);
        }
    }

    public void ShowGameOverPanel() {
        m_GameOverPanel.SetActiveRecursively(true);
        int shengShuiNumber = PlayerPrefs.GetInt("Water");
        Debug.Log("ShowGameOverPanel, shengShuiNumber:" + shengShuiNumber);
        // Shows the relive-with-Water object when any Water is saved, and the other object
        // otherwise.
        if (shengShuiNumber > 0) {
            m_HaveShengShuiObj.SetActive(true);
            m_NoShengShuiObj.SetActive(false);
            m_ShengShuiNumSprite.Text = "x" + shengShuiNumber;
        }
        else {
            m_HaveShengShuiObj.SetActive(false);
            m_NoShengShuiObj.SetActive(true);
            m_ShengShuiNumSprite.Text = string.Empty;
        }
    }

    //sure button on the game over panel
    public void _invoke_Relive_Sure() {
        // With Water saved, one is spent and the player relives at once. With none, a purchase is
        // requested and callback_BuyShengShuiResult handles the outcome.
        int shengShuiNumber = PlayerPrefs.GetInt("Water");
        if (shengShuiNumber > 0) {
            PlayerPrefs.SetInt("Water", PlayerPrefs.GetInt("Water") - 1);
            //real relive
            Real_Relive();
        }
        else {
            //buy
            SMSIAPManager.m_pIns.BuyItemTrigger(10);
        }

        Dictionary<string, string> param = new Dictionary<string, string>();
        // Logs the Water count from before the deduction.
        param.Add("numShengShui", shengShuiNumber + string.Empty);
        FlurryManager.m_pIns.LogEventWithParameters("Relive", param);
        MobclickAgent.onEvent("Relive", param);
        param = null;
    }

    //cancel button on the game over panel
    public void _invoke_Relive_Cancel() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        // Uses the same tutorial-cancel rule as Invoke_Replay, and also hides the pause content.
        // Outside that range, declining goes to the result screen.
        if (GameRunningData.m_pIns.g_TeachStep <= 11 && GameRunningData.m_pIns.g_TeachStep > 0) {
            // 取消教学，重新进入教学
            GameRunningData.m_pIns.g_TeachStep = -1;
            PlayerPrefs.SetInt("MonsterKilled", PlayerPrefs.GetInt("MonsterKilled") + GameRunningData.m_pIns.m_Killed);
            GameRunningData.m_pIns.m_Killed = 0;
            m_PauseContent.SetActiveRecursively(false);
            PlayerPrefs.SetInt("Level", 1);
            Load2MainMenu();
        }
        else {
            ChangeStage(UI_STATE.UI_RESULT);
        }
    }

    //callback from native system after call native pay
    public void callback_BuyShengShuiResult(bool success) {
        Debug.Log("callback_BuyShengShuiResult, result:" + success);
        // A failed purchase is handled as if the player had declined the relive.
        if (success) {
            Real_Relive();
        }
        else {
            _invoke_Relive_Cancel();
        }

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("result", success.ToString());
        FlurryManager.m_pIns.LogEventWithParameters("BuyWaterResult", param);
        MobclickAgent.onEvent("BuyWaterResult", param);
        param = null;
    }

    /// <summary>
    /// Clears the game-over flags both in GameRunningData and locally, along with gLoading, so
    /// pause and transitions work again. It then revives the fence and restores the music volume
    /// that game over set to 0.
    /// </summary>
    private void Real_Relive() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        m_GameOverPanel.SetActive(false);
        Time.timeScale = 1;
        GameRunningData.m_pIns.bGameOver = false;
        GameRunningData.m_pIns.m_bFailed = false;
        GameRunningData.m_pIns.gLoading = false;
        bGameOver = false;
        bShowResult = false;
        Fence.SendMessage("Resurgence");
        BattleUIManager.SendMessage("TrunToSpeed_01");
        AudioManager.m_pIns.UpdateMusicVolume(1);
    }

    public void ShowGameActivePanel() {
        m_GameActivePanel.SetActive(true);
    }

    public void _invoke_ActiveGame_Sure() {
        SoundController.m_pIns.PlaySoundByName("Button_Menu");
        // A new purchase starts only before the first try or after a failure. The analytics events
        // are logged every time.
        if (SMS_Stage == "UnlockingStage" || SMS_Stage == "UnlockFailed") {
            SMS_Stage = "Loading";
            SMSIAPManager.m_pIns.BuyItemTrigger(0);
        }
        FlurryManager.m_pIns.LogEvent("ActiveGameStart");

        MobclickAgent.onEvent("ActiveGameStart");

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(string.Empty, string.Empty);
        TalkingDataGA.OnEvent("ActiveGameStart", dic);
    }

    public void _invoke_ActiveGame_Cancel() {
        m_GameActivePanel.SetActive(false);
    }

    public void Start_BossTutorial() {
        TutorialManager.SendMessage("StartTutorial_Boss");
    }

    public GameObject m_UpgradeEXPUIController;

    /// <summary>
    /// Passes the upgrade result on to the upgrade UI controller when it is assigned.
    /// </summary>
    public void callback_UpgradeEXP_Success(bool result) {
        if (m_UpgradeEXPUIController != null) {
            m_UpgradeEXPUIController.SendMessage("callback_Upgrade_Success", result);
        }
    }

    public GameObject m_GiftPack1MaoObject;
    public GameObject m_Get1MaoPackSuccessPanel;

    public void callback_GiftPack1Mao_Result(bool result) {
        Debug.Log("callback_GiftPack1Mao_Result:" + result);
        // On success, grants the pack and stores the masked marker that Start checks to keep the
        // gift object hidden in later sessions.
        if (result) {
            if (m_Get1MaoPackSuccessPanel != null) {
                m_Get1MaoPackSuccessPanel.SetActive(true);
            }

            GiftPackSystem.m_pInstance.GetGiftPack_1mao();
            PlayerPrefs.SetInt("Buy1MaoSuccess", Common.INT_GET_1MAO_GIFT + Common.INT_MASK);

            FlurryManager.m_pIns.LogEvent("Buy1MaoSuccess");
            MobclickAgent.onEvent("Buy1MaoSuccess");
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(string.Empty, string.Empty);
            TalkingDataGA.OnEvent("Buy1MaoSuccess", dic);
        }
    }

    /// <summary>
    /// Hides the success panel and then the gift pack object.
    /// </summary>
    public void callback_Close1MaoSuccessPanel() {
        Debug.Log("callback_Close1MaoSuccessPanel");
        if (m_Get1MaoPackSuccessPanel != null) {
            m_Get1MaoPackSuccessPanel.SetActive(false);
        }

        Control1MaoObject(false);
    }

    /// <summary>
    /// SMSIAPManager.is1YUANGift decides which of m_1MaoObj and m_1YuanObj is shown. isShow only
    /// controls the gift pack object. All three references are optional and skipped when null.
    /// </summary>
    private void Control1MaoObject(bool isShow) {
        if (SMSIAPManager.m_pIns.is1YUANGift()) {
            if (m_1MaoObj != null) {
                m_1MaoObj.SetActive(false);
            }
            if (m_1YuanObj != null) {
                m_1YuanObj.SetActive(true);
            }
        }
        else {
            if (m_1MaoObj != null) {
                m_1MaoObj.SetActive(true);
            }
            if (m_1YuanObj != null) {
                m_1YuanObj.SetActive(false);
            }
        }
        if (m_GiftPack1MaoObject != null) {
            m_GiftPack1MaoObject.SetActive(isShow);
        }
    }

    public GameObject m_1MaoObj;
    public GameObject m_1YuanObj;
}
