/*
 * Sets this enemy's health from the current stage, with extra health added from stage 29 on.
 */
using UnityEngine;



public class EnemyBaoZi : EnemyBase
{

    public override void Init()
    {
        // Without the running game data no stage is known, so nothing is set up.
        if (GameRunningData.m_pIns == null)
        {
            return;
        }

        // The stage offset is stage - 7, so with m_HPAddRate 20, stage 10 adds 60 to the base and
        // stage 1 takes 120 away from it.
        m_BaseHP = (int)((GameRunningData.m_pIns.m_CurrentStage - 1 - 6) * m_HPAddRate) + EnemyData.BaseHP_BaoZi;

        m_WaitingTime = 3f;

        // 特技相关的
        m_AttackDistance = 0f;
        m_AttackDistancesNear = 0f;

        m_HP = m_BaseHP;
        m_MoveType = MOVE_TYPE.MOVE_LINE;
        m_ShadowPositionY = 35f;
        Relogic();
        // The bonus is added after Relogic, and m_HP is reset so it matches the new base.
        AdjustAffterRelogic();

    }

    private void AdjustAffterRelogic()
    {
        int m_BaseAddition = 0;

        if (GameRunningData.m_pIns.m_CurrentStage >= 29)
        {
            m_BaseAddition += 100;
        }
		m_BaseHP += m_BaseAddition;
        m_HP = m_BaseHP;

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
}
