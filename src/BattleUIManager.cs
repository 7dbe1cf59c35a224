/*
 * Drives the battle screen's visibility and its game speed toggle. It reads the tutorial and level
 * flags from PlayerPrefs at Start and shares state through the GameRunningData singleton. Start
 * chooses between the battle tutorial, the level 3 tutorial and a normal game, then decides
 * whether the super bomb group is shown. Apart from TrunToSpeed_01, the handlers are private, so
 * other objects can only reach them by name with SendMessage. The Tutorial_ methods reveal
 * teaching hints by fixed index in m_TeachGroup, and Invoke_GameSpeed switches between 1x and 2x,
 * gated by the tutorial step.
 */
using UnityEngine;

public class BattleUIManager : MonoBehaviour
{

    public GameObject GameUIController;
    public GameObject TutorialManager; //教学引导逻辑

    public GameObject GameGroupRoot; //除了背景，其他的2D的

    public GameObject m_HPMP; //角色的HP和MP
    public GameObject m_UI;   //UI 界面
    public GameObject m_Manager; //逻辑
    public GameObject m_PauseButton;//暂停按钮
    public GameObject SkillGroup; //技能
    public GameObject m_PauseUI; //暂停界面
    public GameObject[] m_TeachGroup; //教学的提示提示

    public GameObject GameSpeedCover; //游戏速度灰色显示
    public GameObject m_GameSpeed_01; //1倍速
    public GameObject m_GameSpeed_02; //2倍速


    public GameObject SuperBombGourp;

    // Use this for initialization
    void Start()
    {
        // This is cleared first because Invoke_GameSpeed ignores every press while gLoading is
        // true.
        GameRunningData.m_pIns.gLoading = false;

        // A stored value of 1 runs the battle tutorial; any other value, including a missing key
        // read as 0, takes the normal path.
        if (PlayerPrefs.GetInt("Tutorial") == 1) //判断是否 需要 新手引导
        {
            GameUIController.SendMessage("BackToGame");
            TutorialManager.SendMessage("StartTutorial_Battle");
            // Every hint is hidden here so the tutorial can reveal them one at a time.
            Tutorial_Battle();
        }
        else
        {
            GameRunningData.m_pIns.g_IsTutorial = false;
            GameRunningData.m_pIns.g_TeachStep = -1;
            // Level 3 has its own guided tutorial, so g_IsTutorial is set back to true after being
            // cleared above.
            if (PlayerPrefs.GetInt("Level") == 3)
            {
                GameRunningData.m_pIns.g_IsTutorial = true;
                TutorialManager.SendMessage("StartTutorial_Level3");
            }
            GameUIController.SendMessage("BackToGame");
        }


        // With Tutorial 0, Level 1 hides the group and Level 2 or higher shows it; the battle
        // tutorial always hides it.
        if (PlayerPrefs.GetInt("Tutorial") == 1 || PlayerPrefs.GetInt("Level") < 2)
        {
            SuperBombGourp.SetActive(false);
        }
        else
        {
            SuperBombGourp.SetActive(true);
        }
    }

    void ShowBattleUI() //显示战斗界面
    {
        GameGroupRoot.SetActive(true);
        m_HPMP.SetActiveRecursively(true);
        m_UI.SetActiveRecursively(true);
        m_PauseButton.active = true;
        SkillGroup.SetActiveRecursively(true);

        // The shown battle UI always starts on the 1x icon with the speed cover hidden; GameSpeed
        // and Time.timeScale are not touched here.
        m_GameSpeed_01.active = true;
        m_GameSpeed_02.active = false;
        GameSpeedCover.active = false;
    }

    void HideBattleUI() //隐藏战斗界面
    {
        GameGroupRoot.SetActive(false);
        m_HPMP.SetActiveRecursively(false);
        m_UI.SetActiveRecursively(false);
        m_PauseButton.active = false;
        SkillGroup.SetActiveRecursively(false);
        m_PauseUI.SetActiveRecursively(false);
    }

    /// <summary>
    /// 教学关，一开始的时候隐藏
    /// </summary>
    void Tutorial_Battle()
    {
        // Null slots are skipped here, so empty entries in the array do not stop the loop.
        for (int i = 0; i < m_TeachGroup.Length; ++i)
        {
            if (m_TeachGroup[i] != null)
            {
                m_TeachGroup[i].SetActiveRecursively(false);
            }
        }
    }

    void Tutorial_Battle_ShowHPMP()
    {
        // Index 6 is the hint paired with HP and MP, 5 with the pause button and 7 with the game
        // speed button; Tutorial_Battle_TouchScreen and TechEnemyBattleHideUI use the same
        // indices, so the array needs at least eight entries.
        m_TeachGroup[6].SetActiveRecursively(true);
    }
    void Tutorial_Battle_ShowPauseButton()
    {
        m_TeachGroup[5].SetActiveRecursively(true);
    }

    void Tutorial_Battle_ShowGameSpeedButton()
    {
        m_TeachGroup[7].SetActiveRecursively(true);
    }

    void Tutorial_Battle_TouchScreen()
    {
        // Every hint is switched on, then the three button hints are switched off again, leaving
        // only the others visible.
        for (int i = 0; i < m_TeachGroup.Length; ++i)
        {
            m_TeachGroup[i].SetActiveRecursively(true);
        }
        m_TeachGroup[5].SetActiveRecursively(false);
        m_TeachGroup[6].SetActiveRecursively(false);
        m_TeachGroup[7].SetActiveRecursively(false); //游戏速度按钮
    }

    void ProgressLogic()
    {

    }

    void FreshUI()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 教学关，第一个敌人要死亡的时候，所有的界面都不显示
    /// </summary>
    void TechEnemyBattleHideUI()
    {
        // Everything is hidden first, so only index 5 ends up visible.
        for (int i = 0; i < m_TeachGroup.Length; ++i)
        {
            m_TeachGroup[i].SetActiveRecursively(false);
        }
        m_TeachGroup[5].SetActiveRecursively(true); //除了暂停按钮显示
        GameUIController.SendMessage("HideMonsterProgress");
    }

    void Invoke_GameSpeed() //调节游戏速度
    {
        //只有gLoading为 false 才能点游戏加速
        if (GameRunningData.m_pIns.gLoading) { return; }

        SoundController.m_pIns.PlaySoundByName("Button_Menu");

        if (GameRunningData.m_pIns.g_IsTutorial)
        {
            //教学关特殊处理
            Debug.Log(":   GameRunningData.m_pIns.g_TeachStep " + GameRunningData.m_pIns.g_TeachStep);

            // During the tutorial a press is only accepted while time is effectively stopped
            // (timeScale under 0.0001); step 5 moves to 2x and step 6 back to 1x, and each reports
            // completion to the scene object named TutorialManager.
            if (GameRunningData.m_pIns.g_TeachStep == 5 && Time.timeScale<0.0001f) //从1倍速到2倍速
            {
                GameObject Manager = GameObject.Find("TutorialManager");
                Manager.SendMessage("TeachGameSpeed01Finish");
                Time.timeScale = 2f;
                GameRunningData.m_pIns.GameSpeed = 2f;

                m_GameSpeed_01.active = false;
                m_GameSpeed_02.active = true;
                return;
            }
            if (GameRunningData.m_pIns.g_TeachStep == 6 && Time.timeScale < 0.0001f) //从2倍速到1倍速
            {
                GameObject Manager = GameObject.Find("TutorialManager");
                Manager.SendMessage("TeachGameSpeed02Finish");
                Time.timeScale = 1f;
                GameRunningData.m_pIns.GameSpeed = 1f;
                m_GameSpeed_01.active = true;
                m_GameSpeed_02.active = false;
                return;
            }
            Debug.Log(":  GameRunningData.m_pIns.g_TeachStep  " + GameRunningData.m_pIns.g_TeachStep );
            //教学关的时候只能点这两个
            if (GameRunningData.m_pIns.g_TeachStep <= 6)
            {
                return;
            }

        }




        // Only the exact values 1 and 2 toggle: with GameSpeed 1 a press sets timeScale and
        // GameSpeed to 2 and swaps the icons, a second press returns both to 1, and any other
        // value leaves everything unchanged.
        if (GameRunningData.m_pIns.GameSpeed == 1f)
        {
            Time.timeScale = 2f;
            GameRunningData.m_pIns.GameSpeed = 2f;
            m_GameSpeed_01.active = false;
            m_GameSpeed_02.active = true;
        }
        else if (GameRunningData.m_pIns.GameSpeed == 2f)
        {
            Time.timeScale = 1f;
            GameRunningData.m_pIns.GameSpeed = 1f;
            m_GameSpeed_01.active = true;
            m_GameSpeed_02.active = false;
        }
    }

    /// <summary>
    /// 只有从2变到1的时候（英雄倒下）才会被调用，其他情况都用Invoke_GameSpeed 进行切换
    /// </summary>
    public void TrunToSpeed_01() //变到速度1
    {
        // Only the icons and the stored GameSpeed are reset; Time.timeScale is not changed here.
        m_GameSpeed_01.active = true;
        m_GameSpeed_02.active = false;

        GameRunningData.m_pIns.GameSpeed = 1f;
    }
}
