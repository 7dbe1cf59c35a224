/*
 * Defines the message objects passed to game objects with SendMessage; ArrowBase, for example,
 * sends a MsgBattle to "MSG_Game". Each subclass sets m_MsgType in its constructor, so a receiver
 * holding a MessageBase can tell the kind apart and cast it. Several carry default strength values
 * in public fields that a sender can change before sending.
 */
using UnityEngine;

public class MessageBase
{
    public MESSAGE_TYPE m_MsgType;
    /// <summary>
    /// No constructor here sets it, so it stays false unless the sender sets it.
    /// </summary>
    public bool CanBreakSkill;
	
	public MessageBase()
	{
		
	}
	
	public bool IsItemAttack()
	{
	    // Returns true for exactly these seven item and item-effect types; every other type,
	    // including MSG_ITEM_SUPERBOMB, MSG_SKILL_ICE and MSG_BATTLE, returns false.
	    if (m_MsgType == MESSAGE_TYPE.MSG_ITEM_AWAKE ||
			m_MsgType == MESSAGE_TYPE.MSG_EFFECT_AWAKE_OVER ||
		    m_MsgType == MESSAGE_TYPE.MSG_ITEM_FIREBOMB ||
			m_MsgType == MESSAGE_TYPE.MSG_EFFECT_CROW ||
			m_MsgType == MESSAGE_TYPE.MSG_EFFECT_CROW_OVER ||
	      	m_MsgType == MESSAGE_TYPE.MSG_EFFECT_FREZE_OVER ||
		  	m_MsgType == MESSAGE_TYPE.MSG_ITEM_ICEBOMB)
			return true;

		 return false;
	}
}

public class MsgBattle:MessageBase
{
    /// <summary>
    /// Carries the arrow itself rather than a damage number, so the receiver reads the arrow's
    /// m_Attack at hit time.
    /// </summary>
    public ArrowBase Attacker;

    public MsgBattle()
    {
        m_MsgType = MESSAGE_TYPE.MSG_BATTLE;
    }
}

public class MsgItemFireBomb : MessageBase
{
    public int m_Power = 110;
    public Vector3 m_Direction;

    public MsgItemFireBomb()
    {
        m_MsgType = MESSAGE_TYPE.MSG_ITEM_FIREBOMB;
    }
}

public class MsgItemSuperBomb : MessageBase
{
    public int m_Power = 1;
    public Vector3 m_Direction;

    public MsgItemSuperBomb()
    {
        m_MsgType = MESSAGE_TYPE.MSG_ITEM_SUPERBOMB;
    }
}

public class MsgItemFireDot : MessageBase
{
    public int m_Power = 13;

    public MsgItemFireDot()
    {
        // Tagged with the skill type MSG_SKILL_FIREDOT, not an item type.
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_FIREDOT;
    }
}

public class MsgSkillIce : MessageBase
{
    public int m_Power = 55;
    public Vector3 m_Direction;

    public MsgSkillIce()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_ICE;
    }
}
public class MsgSkillThunder : MessageBase
{
    public int m_Power = 55;
    public Vector3 m_Direction;

    public MsgSkillThunder()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_THUNDER;
    }
}

public class MsgChangeColorBlack:MessageBase
{
	public MsgChangeColorBlack()
    {
        m_MsgType = MESSAGE_TYPE.MSG_CHANGECOLORBLACK;
    }
}

public class MsgChangeColorOrig:MessageBase
{
	public MsgChangeColorOrig()
    {
        m_MsgType = MESSAGE_TYPE.MSG_CHANGECOLORORIG;
    }
}

public class MsgDamage : MessageBase
{
    /// <summary>
    /// Flat and percentage damage, both 0 unless the sender sets them; the direction starts at
    /// zero.
    /// </summary>
    public int m_DirectHarm;
    public int m_PercentageHarm;
    public Vector3 m_Direction;

    public MsgDamage()
    {
        m_MsgType = MESSAGE_TYPE.MSG_DAMAGE;

        m_DirectHarm = 0;
        m_PercentageHarm = 0;
        m_Direction = Vector3.zero;
    }
}

public class MsgItemIceBomb : MessageBase
{
	public MsgItemIceBomb()
    {
        m_MsgType = MESSAGE_TYPE.MSG_ITEM_ICEBOMB;
    }
}

public class MsgEffectFrazeOver : MessageBase
{
	public MsgEffectFrazeOver()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_FREZE_OVER;
    }
}

public class MsgItemAwake : MessageBase
{
	public MsgItemAwake()
    {
        m_MsgType = MESSAGE_TYPE.MSG_ITEM_AWAKE;
    }
}

public class MsgEffectAwakeOver : MessageBase
{
	public MsgEffectAwakeOver()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_AWAKE_OVER;
    }
}

public class MsgItemCrow : MessageBase
{
	public MsgItemCrow()
    {
        // Tagged MSG_EFFECT_CROW, which IsItemAttack counts as an item attack.
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_CROW;
    }
}

public class MsgItemCrowOver : MessageBase
{
	public MsgItemCrowOver()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_CROW_OVER;
    }
}

public class MsgHeal : MessageBase
{
    public int m_DirectHeal;
    /// <summary>
    /// Flat and percentage heal amounts, mirroring MsgDamage, both starting at 0.
    /// </summary>
    public int m_PercentageHeal;

    public MsgHeal()
    {
        m_MsgType = MESSAGE_TYPE.MSG_HEAL;

        m_DirectHeal = 0;
        m_PercentageHeal = 0;
    }
}

public class MsgReduceMana : MessageBase
{
    public int m_Mana;

    public MsgReduceMana()
    {
        m_MsgType = MESSAGE_TYPE.MSG_REDUCEMANA;

        m_Mana = 0;
    }
}

public class MsgRecoverMana : MessageBase
{
    public int m_Mana;

    public MsgRecoverMana()
    {
        m_MsgType = MESSAGE_TYPE.MSG_RECOVERMANA;

        m_Mana = 0;
    }
}

public class MsgPoisoning : MessageBase
{
    public int m_DirectHarm = 20;

    public MsgPoisoning()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_POISONING;
    }
}

public class MsgDizziness : MessageBase
{
    public float m_DizzinessTime = 3.0f;

    public MsgDizziness()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_DIZZINESS;
    }
}

public class MsgSpeedDown : MessageBase
{
    public float m_Value;
 
    public MsgSpeedDown()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_SPEED_DOWN;
    }
}

public class MsgSpeedDownOver : MessageBase
{
    public float m_Value;
 
    public MsgSpeedDownOver()
    {
        m_MsgType = MESSAGE_TYPE.MSG_EFFECT_SPEED_DOWN_OVER;
    }
}
