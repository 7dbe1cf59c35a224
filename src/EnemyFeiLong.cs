/*
 * Sets up this enemy on Init: HP scaled by stage, a three-second wait, zero attack range,
 * straight-line movement and a raised shadow.
 */
using UnityEngine;

public class EnemyFeiLong : EnemyBase
{
	public override void Init()
	{
		if( GameRunningData.m_pIns == null )
			return;
		// Stage 1 gives exactly BaseHP_FeiLong; stage 3 adds (int)(2 * m_HPAddRate).
		m_BaseHP = (int)(( GameRunningData.m_pIns.m_CurrentStage - 1 ) * m_HPAddRate ) + EnemyData.BaseHP_FeiLong;
		m_WaitingTime = 3f;

		m_AttackDistance = 0f;
		m_AttackDistancesNear = 0f;
		m_HP = m_BaseHP;

		m_MoveType = MOVE_TYPE.MOVE_LINE;

		// adjust the shadow position
		m_ShadowPositionY = 35f;
		Relogic();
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
