/*
 * Works out boss health from the stage, with cuts that depend on boss type and stage. On level 4
 * it starts a boss tutorial once when the first boss crosses a set x.
 */
using UnityEngine;



public class EnemyBoss : EnemyBase
{
    private bool isTutorial;
    private int LevelNumber;
    private float Point_A = 350f;

    public override void Init()
    {
        float adjust = 0.8f;
        m_BaseHP = (int)((GameRunningData.m_pIns.m_CurrentStage - 1) * m_HPAddRate) + 2600;

        // 第2 3 关boss 要单独处理
        int tmp_BossIndex = GameRunningData.m_pIns.m_CurrentStage / 100;

        if (m_EnemyType != ENEMY_TYPE.ENEMY_YUANSHIRENBOSS5
            && m_EnemyType != ENEMY_TYPE.ENEMY_XIAOLONG_BOSS
            && m_EnemyType != ENEMY_TYPE.ENEMY_DALONG_BOSS)
        {
            if (tmp_BossIndex == 1)
            {
                m_BaseHP = (int)(m_BaseHP * 0.3f);

            }
            else if (tmp_BossIndex > 1)
            {
                m_BaseHP = (int)(m_BaseHP * 0.5f);
            }
        }


        // adjust HP
        m_BaseHP = (int)(m_BaseHP * adjust);

        // With m_HPAddRate 10 at stage 4, health is 2630, then 2104 after the 0.8 step, then 420,
        // since each step truncates.
        if (GameRunningData.m_pIns.m_CurrentStage == 4)
        {
            m_BaseHP = (int)(m_BaseHP * 0.2f);
        }



        m_MoveSpeed = m_BaseMoveSpeed;
        m_WaitingTime = 3f;
        m_HP = m_BaseHP;
        m_MoveType = MOVE_TYPE.MOVE_LINE;
        m_ShadowPositionY = 35f;
        Relogic();

        // The level is read once here; CheckBossTutorial tests it later.
        LevelNumber = PlayerPrefs.GetInt("Level");

    }

    public override void RealStart()
    {

    }

    public override void PrepareToDie()
    {

    }


    public override void BeAttack()
    {
        base.BeAttack();
    }

    public override void CheckBossTutorial()
    {
        if (LevelNumber != 4)
        {
            return;
        }

        if (m_EnemyType != ENEMY_TYPE.ENEMY_YUANSHIRENBOSS1)
        {
            return;
        }

        // isTutorial is never reset, so the tutorial message is sent only once for each boss.
        if (!isTutorial)
        {
            // The trigger is crossing x = 350 while moving left.
            if (this.transform.position.x < Point_A)
            {
                isTutorial = true;
                GameObject uicontroller = GameObject.FindWithTag("UIController");
                uicontroller.SendMessage("Start_BossTutorial");
               
            }
        }
    }
}
