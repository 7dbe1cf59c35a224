using UnityEngine;

/// <summary>
/// Base of the enemies. EnemyManager parks one with SetWait, sends SetMove, puts it on its lane and
/// sends Init. It walks left to the fence (a thrower stops m_AttackDistance short of it and throws
/// stones) and hits it every m_WaitingTime seconds. At 0 HP it is counted as killed, pays its coins
/// and goes back to EnemyManager's pool.
/// </summary>
public class EnemyBase : MonoBehaviour
{
	public ENEMY_TYPE m_EnemyType;
	public MOVE_TYPE m_MoveType;

	public int m_BaseHP;
	public int m_HP;
	public float m_HPAddRate;

	public float m_BaseMoveSpeed;
	public float m_MoveSpeed;
	public float m_ShadowPositionY;

	// 攻击: 伤害, 间隔; 投石的敌人在篱笆前 m_AttackDistance 处停下
	public int m_Attack;
	public float m_WaitingTime;
	public float m_AttackDistance;
	public float m_AttackDistancesNear;

	private bool m_bMove;
	private float m_AttackCounter;
	// 冰冻, 眩晕 到这个时间为止
	private float m_StopTime;
	// 击退 到这个时间为止
	private float m_JiTuiTime;

	// 进入预载池
	void SetWait()
	{
		m_bMove = false;
	}

	void SetMove()
	{
		m_bMove = true;
	}

	/// <summary>
	/// For the kinds with no class of their own: HP from EnemyData by type (18 to 24), growing with
	/// the stage.
	/// </summary>
	public virtual void Init()
	{
		int[] BaseHP = new int[] { EnemyData.BaseHP_YuanShiRen, EnemyData.BaseHP_BaoZi, EnemyData.BaseHP_YeZhu,
			EnemyData.BaseHP_TouShiRen, EnemyData.BaseHP_FeiLong, EnemyData.BaseHP_XingXing, EnemyData.BaseHP_TouShiChe };
		m_BaseHP = (int)((GameRunningData.m_pIns.m_CurrentStage - 1) * m_HPAddRate) + BaseHP[(int)m_EnemyType - (int)ENEMY_TYPE.ENEMY_YUANSHIREN];
		m_WaitingTime = 3f;
		m_HP = m_BaseHP;
		Relogic();
	}

	public void Relogic()
	{
		m_MoveSpeed = m_BaseMoveSpeed;
		m_AttackCounter = 0;
		m_StopTime = 0;
		m_JiTuiTime = 0;
		RealStart();
	}

	public virtual void RealStart()
	{
	}

	public virtual void PrepareToDie()
	{
	}

	public virtual void BeAttack()
	{
		EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Hited, transform.position);
	}

	public virtual void CheckBossTutorial()
	{
	}

	void Update()
	{
		if (!m_bMove || Time.time < m_StopTime)
		{
			return;
		}

		if (Time.time < m_JiTuiTime)
		{
			transform.position += Vector3.right * GameRunningData.m_pIns.JiTuiMoveSpeed * Time.deltaTime;
			return;
		}

		if (transform.position.x > EnemyManager.m_pInstance.GetFencePositionX() + m_AttackDistance)
		{
			transform.position -= Vector3.right * m_MoveSpeed * Time.deltaTime;
			CheckBossTutorial();
			return;
		}

		m_AttackCounter -= Time.deltaTime;
		if (m_AttackCounter <= 0)
		{
			m_AttackCounter = m_WaitingTime;
			Attack();
		}
	}

	void Attack()
	{
		if (m_AttackDistance <= 0)
		{
			MsgDamage Damage = new MsgDamage();
			Damage.m_DirectHarm = m_Attack;
			GameObject.Find("Fence").SendMessage("MSG_Game", Damage);
		}
		else if (m_EnemyType == (ENEMY_TYPE)24)
		{
			EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Zex, transform.position).GetComponent<EffectZex>().m_Attack = m_Attack;
		}
		else
		{
			EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Stone, transform.position).GetComponent<EffectStone>().m_Attack = m_Attack;
		}
	}

	// 复活后重新等待一次攻击间隔
	void ResurgenceResume()
	{
		m_AttackCounter = m_WaitingTime;
	}

	public void MSG_Game(MessageBase Msg)
	{
		switch (Msg.m_MsgType)
		{
			case MESSAGE_TYPE.MSG_BATTLE:
				int Harm = ((MsgBattle)Msg).Attacker.m_Attack;
				// 暴击: CriticalRate% 的机会双倍伤害
				if (Random.Range(0, 100) < GameRunningData.m_pIns.CriticalRate)
				{
					Harm *= 2;
					EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Critical, transform.position);
				}
				// 击退
				m_JiTuiTime = Time.time + GameRunningData.m_pIns.JiTuiTime;
				Damage(Harm);
				break;
			case MESSAGE_TYPE.MSG_ITEM_FIREBOMB:
				Damage(((MsgItemFireBomb)Msg).m_Power);
				break;
			case MESSAGE_TYPE.MSG_SKILL_FIREDOT:
				Damage(((MsgItemFireDot)Msg).m_Power);
				break;
			case MESSAGE_TYPE.MSG_SKILL_THUNDER:
				Damage(((MsgSkillThunder)Msg).m_Power);
				break;
			case MESSAGE_TYPE.MSG_EFFECT_POISONING:
				Damage(((MsgPoisoning)Msg).m_DirectHarm);
				break;
			// The bomb's power counts whole HP bars: the default 1 kills.
			case MESSAGE_TYPE.MSG_ITEM_SUPERBOMB:
				Damage(m_BaseHP * ((MsgItemSuperBomb)Msg).m_Power);
				break;
			case MESSAGE_TYPE.MSG_SKILL_ICE:
				m_StopTime = Time.time + EnemyData.IceDeltaTime;
				Damage(((MsgSkillIce)Msg).m_Power);
				break;
			case MESSAGE_TYPE.MSG_ITEM_ICEBOMB:
				m_StopTime = Time.time + EnemyData.IceDeltaTime;
				break;
			case MESSAGE_TYPE.MSG_EFFECT_FREZE_OVER:
				m_StopTime = 0;
				break;
			case MESSAGE_TYPE.MSG_EFFECT_DIZZINESS:
				m_StopTime = Time.time + ((MsgDizziness)Msg).m_DizzinessTime;
				break;
			case MESSAGE_TYPE.MSG_EFFECT_SPEED_DOWN:
				m_MoveSpeed -= ((MsgSpeedDown)Msg).m_Value;
				break;
			case MESSAGE_TYPE.MSG_EFFECT_SPEED_DOWN_OVER:
				m_MoveSpeed += ((MsgSpeedDownOver)Msg).m_Value;
				break;
		}
	}

	void Damage(int Harm)
	{
		m_HP -= Harm;
		BeAttack();
		if (m_HP > 0)
		{
			return;
		}

		PrepareToDie();
		GameRunningData.m_pIns.m_Killed++;
		GameRunningData.m_pIns.m_GlobleCoins += 1 + GameRunningData.m_pIns.extraGold + GameRunningData.m_pIns.g_ExtraCoins_Killed;
		GameObject UIController = GameObject.FindWithTag("UIController");
		UIController.SendMessage("FreshCoins");
		EnemyManager.m_pInstance.RemoveEnemy(gameObject);

		// 教学关: 最后一只怪死后进入下一步; 演示战 (第10步, 第500关的怪打不完) 在最后一波出来后的击杀时结束
		if (GameRunningData.m_pIns.g_IsTutorial && EnemyManager.m_pInstance.m_CurrentSpawnCounter >= GameRunningData.m_pIns.g_MaxWave
			&& (GameRunningData.m_pIns.g_TeachStep == 10 || GameRunningData.m_pIns.g_TeachStep == 7 && GameRunningData.m_pIns.m_Killed >= GameRunningData.m_pIns.TotalCreated))
		{
			UIController.SendMessage("EnterResultDelay", 2f);
		}
	}
}
