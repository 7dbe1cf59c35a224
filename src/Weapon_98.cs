/*
 * Shining Force, costing 50000 coins, with bonuses that scale with player level through GetValue,
 * which replaces the fixed Strength and Agility set in the constructor with PlayerLevel / rate +
 * base.
 */
using UnityEngine;

public class Weapon_98: WeaponBase 
{
	public Weapon_98() 
	{
		m_name = "Shining Force";
		m_level = 0;
		m_description = "Strength + 10, Agility + 10";
		
		m_description = "Auto-Upgrade Lv. 2. Power increases as level up.";
		
		m_TalentStrength = 10;
		m_TalentAgility = 10;
		
		m_CoinsRequires = 50000;
		
		m_BaseStr = 6;
		m_BaseAgi = 4;
		m_BaseThu = 2;
		m_BaseCri = 2;
		m_BaseMut = 2;
		
		m_StrAddRate = 6;
		m_AgiAddRate = 8;
		m_ThuAddRate = 12;
		m_CriAddRate = 18;
		m_MutAddRate = 18;
	}
	
	public override void Init()
	{
	}
	
	public override string Description()
	{
		return m_description;
	}
	
	public override int Value( int Level )
	{
		return 0;
	}	
	
	public override void GetValue ()
	{
		// This reads 0 when the key is absent, so every stat sits at its base.
		int plvl = PlayerPrefs.GetInt("PlayerLevel");
		
			// At level 36: Strength is 36/6 + 6 = 12, Agility is 36/8 + 4 = 8, and FatalBlow is
			// 36/18 + 2 = 4.
			m_TalentStrength = (plvl / m_StrAddRate) + m_BaseStr;
			// Only a negative level triggers this.
			if(m_TalentStrength < m_BaseStr) 
			{ 
				m_TalentStrength = m_BaseStr; 
			}
		
			m_TalentAgility = (plvl / m_AgiAddRate) + m_BaseAgi;
			if(m_TalentAgility < m_BaseAgi) 
			{	
				m_TalentAgility = m_BaseAgi; 
			}
		
			m_TalentPowerShot = (plvl / m_ThuAddRate) + m_BaseThu;
			if(m_TalentPowerShot < m_BaseThu) 
			{
				m_TalentPowerShot = m_BaseThu;
			}
		
			m_TalentFatalBlow = (plvl / m_CriAddRate) + m_BaseCri;
			if(m_TalentFatalBlow < m_BaseCri) 
			{
				m_TalentFatalBlow = m_BaseCri;
			}
		
			m_TalentMultiArrow = (plvl / m_MutAddRate) + m_BaseMut;
			if(m_TalentMultiArrow < m_BaseMut) 
			{
				m_TalentMultiArrow = m_BaseMut; 
			}
	}
}
