/*
 * Tracks a defended object's health and mana during battle and mirrors them on screen. Values
 * start from GameRunningData, with a fallback of 100, and then change through messages that
 * MSG_Game forwards to BeAttack. Update regenerates mana, pulses the Cross object and closes the
 * invincibility window. Every change goes through UIFresh, which fills the two progress bars,
 * shows one of the three LiBa objects by health fraction and tells the SkillUIController-tagged
 * object to refresh. When health drops to zero or below, ComputeState yields NONE and ChangeState
 * reports a lost game.
 */
using UnityEngine;

public class Fence : MonoBehaviour {

	public GameObject	Cross;
	
	public UIProgressBar	m_HP_UI;
	public UIProgressBar	m_MP_UI;
	
	public int				m_BaseHP = 100;
	public int				m_HP = 100;
	
	public int				m_MP = 100;
	public float			ManaRecoverRate;
	/// <summary>
	/// Time.time of the last regenerated point. Because it starts at 0, the first point arrives as
	/// soon as the clock passes ManaRecoverRate.
	/// </summary>
	private float			ManaRecoverTimeCounter = 0;
	public int 				m_BaseMP;
	
	
	/// <summary>
	/// Last state passed to ChangeState. BeAttack and Resurgence compare it with ComputeState, so
	/// ChangeState runs only on a transition.
	/// </summary>
	private FENCE_STATE		m_State;
	
	
	/// <summary>
	/// Set by BeAttack on any incoming message and cleared by Update after m_ChangeColorTime
	/// seconds of frame time.
	/// </summary>
	private bool 			m_IsChangingColor = false;
    private float			m_ChangeColorTime = 0.2f;
	
   	private float 			m_CurrentUpdateTime = 0;
	
	private bool			TurnDown = true;
	/// <summary>
	/// Speed of the Cross alpha pulse in CrossBling, in alpha units per second; TurnDown holds its
	/// direction.
	/// </summary>
	private float 			Rate = 1.2f;
	
	// Use this for initialization
    private void Start() 
	{
		m_BaseMP = GameRunningData.m_pIns.Mana;
		
		
		// A value of 0 or below falls back to 100, which keeps the health division in UIFresh away
		// from zero.
		m_BaseHP = GameRunningData.m_pIns.TalentHP;
		if(m_BaseHP <= 0)
		{
			m_BaseHP = 100;
		}
		m_HP = m_BaseHP;
		
		m_BaseMP = GameRunningData.m_pIns.Mana;
		if(m_BaseMP <= 0)
		{
			m_BaseMP = 100;
		}
		m_MP = m_BaseMP;
		
		UIFresh();
    }
	
	private void ResetLogic()
	{
		m_BaseHP = GameRunningData.m_pIns.TalentHP;
		if(m_BaseHP <= 0)
		{
			m_BaseHP = 100;
		}
		m_HP = m_BaseHP;
		
		m_BaseMP = GameRunningData.m_pIns.Mana;
		if(m_BaseMP == 0)
		{
			m_BaseMP = 100;
		}
		m_MP = m_BaseMP;
		
		UIFresh();
	}
	
	private void UIFresh()
	{
		if( m_MP >= m_BaseMP )
		{
			EnoughMana();
		}
		
		// These fractions drive both the bars and the LiBa choice. For example, 45 of 100 HP gives
		// 0.45, which lies in the middle band and shows LiBa[1].
		float HP = ((float)m_HP) / m_BaseHP;
		float MP = ((float)m_MP) / m_BaseMP;
		
		m_HP_UI.Value = HP;
		m_HP_UI.Text = ""+m_HP;
		// Health and mana can go negative after damage or a mana reduction, so the text is floored
		// at 0 while the bar value is passed unchanged.
		if( m_HP < 0 )
		{
			m_HP_UI.Text = "0";
		}
		
		m_MP_UI.Value = MP;
		m_MP_UI.Text = ""+m_MP;
		if( m_MP < 0 )
		{
			m_MP_UI.Text = "0";
		}
		
		
		// This lookup runs on every refresh. FindWithTag returns null when no object has the tag,
		// and SendMessage on null would then throw.
		GameObject SkillUI = GameObject.FindWithTag("SkillUIController");
		SkillUI.SendMessage("FreshMP");
		
		
		//锁定画面
		if(HP < 0.3f)
		{
			if( LiBa[2].active ==false )
			{
				LiBa[0].SetActiveRecursively(false);
				LiBa[1].SetActiveRecursively(false);
				LiBa[2].SetActiveRecursively(true);
			}
		}
		else if(HP < 0.6f)
		{
			LiBa[0].SetActiveRecursively(false);
			LiBa[1].SetActiveRecursively(true);
			LiBa[2].SetActiveRecursively(false);
		}
		else 
		{
			LiBa[0].SetActiveRecursively(true);
			LiBa[1].SetActiveRecursively(false);
			LiBa[2].SetActiveRecursively(false);
		}
		//锁定画面
		if( GameRunningData.m_pIns.m_State != UI_STATE.UI_BATTLE && GameRunningData.m_pIns.gLoading == false )
		{
			// Outside battle, and when not loading, all three LiBa objects are hidden whatever the
			// health.
			LiBa[0].SetActiveRecursively(false);
			LiBa[1].SetActiveRecursively(false);
			LiBa[2].SetActiveRecursively(false);
		}
	}
	
	
	
    // Update is called once per frame
    private void Update() 
	{
		RecoverMana();
		CrossBling();
		
		// Resurgence opens this window; for InvincibleTime seconds afterwards, BeAttack ignores
		// damage.
		if( isInvincible && Time.time > InvincibleTimeCounter + InvincibleTime )
		{
			isInvincible = false;
		}
		
		if( m_IsChangingColor == true )
		{
			m_CurrentUpdateTime += Time.deltaTime;
			if ( m_CurrentUpdateTime >= m_ChangeColorTime )
			{
				m_CurrentUpdateTime = 0;	
				m_IsChangingColor = false;
			}
		}
	}
	
	//开始奖魂力回复
	private void RecoverMana()
	{
		if( m_MP >= m_BaseMP )
		{
			return;
		}
		
		// Adds at most one point per ManaRecoverRate seconds. With a rate of 0.5 and a base of
		// 100, refilling from 60 takes about 20 seconds.
		if( Time.time > ManaRecoverTimeCounter + ManaRecoverRate )
		{
			ManaRecoverTimeCounter = Time.time;
			m_MP ++;
			
			UIFresh();
			if( m_MP >= m_BaseMP )
			{
				EnoughMana();
			}
		}
	}
	
	
	
	public void Remove()
	{
	}
	
	private FENCE_STATE ComputeState()
	{
		
		// The bands use strict comparisons. With base 100: 76 and up is PERFECT, 51 to 75 GOOD, 26
		// to 50 WEAK, 1 to 25 CRASH, and 0 or less NONE.
		if(m_HP > 0.75f*m_BaseHP)
		{
			return FENCE_STATE.PERFECT;
		}
		else if(m_HP > 0.5f*m_BaseHP)
		{
			return FENCE_STATE.GOOD;
		}
		else if(m_HP > 0.25f*m_BaseHP)
		{
			return FENCE_STATE.WEAK;
		}
		else if(m_HP > 0)
		{
			return FENCE_STATE.CRASH;
		}
		else
		{
			return FENCE_STATE.NONE;
		}
	}
	
	public void BeAttack(MessageBase msg)// 自己被攻击
	{
		if (m_IsChangingColor == false)
		{
			m_IsChangingColor = true;
		}
		
		
		switch (msg.m_MsgType)
		{
			case MESSAGE_TYPE.MSG_DAMAGE:
				SoundController.m_pIns.PlaySoundByName("VillageBeenHit");
				// During these tutorial steps the hit sound still plays, but health is untouched.
				if( GameRunningData.m_pIns.g_TeachStep == 10 || GameRunningData.m_pIns.g_TeachStep == 9 )
				{
					return;
				}
				
				if(this.isInvincible) return;
				
				MsgDamage Damage = (MsgDamage)msg;
				m_HP -= Damage.m_DirectHarm;
				// Direct and percentage damage stack, and the percentage part is truncated toward
				// zero. With base 200, 10 direct and 5 percent, 200*5/100 gives 10, so HP falls by
				// 20.
				m_HP -= (int)(m_BaseHP * Damage.m_PercentageHarm/100f);
				FENCE_STATE tmpState = ComputeState();
				UIFresh();
				// UIFresh has already run, so the bars show the final health even when ChangeState
				// ends the game.
				if(tmpState != m_State)
				{
					ChangeState(tmpState);
				}
				break;
			case MESSAGE_TYPE.MSG_HEAL:
				
				MsgHeal Heal = (MsgHeal)msg;
				m_HP += Heal.m_DirectHeal;
				m_HP += (int)(m_BaseHP * Heal.m_PercentageHeal/100f);
				if(m_HP > m_BaseHP)
				{
					m_HP = m_BaseHP;
				}
				UIFresh();
				
				FENCE_STATE tmpState1 = ComputeState();
				if(tmpState1 != m_State)
				{
					ChangeState(tmpState1);
				}
				break;
			case MESSAGE_TYPE.MSG_REDUCEMANA:
				MsgReduceMana ReduceMana = (MsgReduceMana)msg;
				// Mana has no lower bound here. NotEnoughMana shows Cross, and UIFresh hides it
				// again if mana is still at or above base.
				m_MP -= ReduceMana.m_Mana;
				
				NotEnoughMana();
				UIFresh();
				break;
			case MESSAGE_TYPE.MSG_RECOVERMANA:
				SoundController.m_pIns.PlaySoundByName("UseMeat");
				MsgRecoverMana RecoverMana = (MsgRecoverMana)msg;
				m_MP += RecoverMana.m_Mana;
				if( m_MP > m_BaseMP )
				{
					m_MP = m_BaseMP;
				}
				UIFresh();
				break;
			default:
				break;
		}
	}
	
	
	
	
	//not enough mana
	private void NotEnoughMana()
	{
		Cross.active = true;
	}
	
	//enough mana...
	private void EnoughMana()
	{
		Cross.active = false;
	}
	
	// 状态改变
	private void ChangeState(FENCE_STATE kState)
	{
		m_State = kState;
		switch (m_State)
		{
		case FENCE_STATE.PERFECT:
			break;
		case FENCE_STATE.GOOD:
			break;
		case FENCE_STATE.WEAK:
			break;
		case FENCE_STATE.CRASH:
			break;
		case FENCE_STATE.NONE:
			// NONE is the only case with an effect: it reports a lost game to EnemyManager.
			EnemyManager.m_pInstance.GameOver(false);
			break;
		default:
			break;
		}
	}
	
    /// <summary>
    /// Routes the four handled message types to BeAttack; any other type is dropped.
    /// </summary>
    public void MSG_Game(MessageBase InBattleInfo)
	{
        switch (InBattleInfo.m_MsgType)
        {
			
		case MESSAGE_TYPE.MSG_DAMAGE:
			BeAttack(InBattleInfo);
			break;
		case MESSAGE_TYPE.MSG_HEAL:
			BeAttack(InBattleInfo);
			break;
		case MESSAGE_TYPE.MSG_REDUCEMANA:
			BeAttack(InBattleInfo);
			break;
		case MESSAGE_TYPE.MSG_RECOVERMANA:
			BeAttack(InBattleInfo);
			break;
		}
	}
	
	
	
	
	public virtual void OnAnimEventTrigger(EasyMotion2D.SpriteAnimationEvent evt)
	{
	}
	
	private void CrossBling()
	{
		// Alpha swings between 0.5 and 1; at a Rate of 1.2, each half takes roughly 0.42 seconds.
		// TurnDown keeps its value while Cross is hidden, so the next pulse resumes in the last
		// direction.
		if(Cross.active)
		{
			if(TurnDown)
			{
				Cross.renderer.material.color = new Color( Cross.renderer.material.color.r,Cross.renderer.material.color.g,Cross.renderer.material.color.b,Cross.renderer.material.color.a - Time.deltaTime*Rate);
				if(Cross.renderer.material.color.a <= 0.5f)
				{
					TurnDown = false;
				}
			}
			else
			{
				Cross.renderer.material.color = new Color( Cross.renderer.material.color.r,Cross.renderer.material.color.g,Cross.renderer.material.color.b,Cross.renderer.material.color.a + Time.deltaTime*Rate);
				if(Cross.renderer.material.color.a >= 1)
				{
					TurnDown = true;
				}
			}
		}
		
	}
	
	private void GetHP()
	{
		GameRunningData.m_pIns.CurrentHP = m_HP;
		GameRunningData.m_pIns.BaseHP = m_BaseHP;
	}
	
	private float InvincibleTimeCounter = 0;
	private bool isInvincible = false;
	private float InvincibleTime = 3;
	/// <summary>
	/// Refills health and mana and sets the UI state to battle before UIFresh, so the LiBa objects
	/// stay visible. It then sends ResurgenceResume to every Enemy-tagged object, starts the
	/// invincibility window and sends CastSuperBomb with true to the skill UI.
	/// </summary>
	private void Resurgence()
	{
		m_HP = m_BaseHP;
		m_MP = m_BaseMP;
		
		FENCE_STATE tmpState1 = ComputeState();
		if(tmpState1 != m_State)
		{
			ChangeState(tmpState1);
		}
		
		GameRunningData.m_pIns.m_State = UI_STATE.UI_BATTLE;
		UIFresh();
		
		GameObject[] result = GameObject.FindGameObjectsWithTag("Enemy");
		for( int i = 0; i < result.Length; i++ )
		{
			result[i].SendMessage("ResurgenceResume");
		}
		
		
		InvincibleTimeCounter = Time.time;
		isInvincible = true;
		
		GameObject SkillUI = GameObject.FindWithTag("SkillUIController");
		SkillUI.SendMessage("CastSuperBomb", true);
	}
	
	
	/// <summary>
	/// UIFresh indexes entries 0 to 2, so at least three must be assigned.
	/// </summary>
	public GameObject[] LiBa;
}
