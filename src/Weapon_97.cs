/*
 * Scout Bow, costing 80 gems, with bonuses that track player level: GetValue sets each talent to
 * PlayerLevel / rate + base, using the bases and rates from the constructor.
 */
using UnityEngine;

public class Weapon_97: WeaponBase 
{
	public Weapon_97() 
	{
		m_name = "Scout Bow";
		m_level = 0;
		m_description = "Auto-Upgrade Lv. 1. Power increases as level up.";
		
		m_BaseStr = 3;
		m_BaseAgi = 3;
		m_BaseThu = 1;
		m_BaseCri = 1;
		m_BaseMut = 1;
		
		m_StrAddRate = 8;
		m_AgiAddRate = 10;
		m_ThuAddRate = 15;
		m_CriAddRate = 22;
		m_MutAddRate = 22;
		

		m_CoinsRequires = 0;
		m_GemsRequires = 80;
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
		// A missing key reads as 0, which gives the base values 3, 3, 1, 1 and 1.
		int plvl = PlayerPrefs.GetInt("PlayerLevel");
		
			// At level 30: Strength is 30/8 + 3 = 6, Agility is 30/10 + 3 = 6, and PowerShot is
			// 30/15 + 1 = 3.
			m_TalentStrength = (plvl / m_StrAddRate) + m_BaseStr;
			// This is reached only with a negative level.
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
