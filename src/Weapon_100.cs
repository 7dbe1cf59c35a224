/*
 * Final Fantasy weapon, costing 300 gems, with bonuses that scale with player level: GetValue
 * rebuilds each talent bonus as PlayerLevel / rate + base, using the values set in the
 * constructor.
 */
using UnityEngine;

public class Weapon_100 : WeaponBase
{
    public Weapon_100()
    {
		m_BaseStr = 15;
		m_BaseAgi = 8;
		m_BaseThu = 4;
		m_BaseCri = 4;
		m_BaseMut = 7;
		
		m_StrAddRate = 3;
		m_AgiAddRate = 4;
		m_ThuAddRate = 8;
		m_CriAddRate = 12;
		m_MutAddRate = 12;

		m_CoinsRequires = 0;
		m_GemsRequires = 300;

        m_name = "Final Fantasy";
        m_level = 0;
        m_description = "Auto-Upgrade Lv. 4. Power increases as level up.";
    }

    public override void Init()
    {
    }

    public override string Description()
    {
        return m_description;
    }

    public override int Value(int Level)
    {
        return 0;
    }

    public override void GetValue()
    {
        // GetInt returns 0 for a missing key, which leaves each stat at its base.
        int plvl = PlayerPrefs.GetInt("PlayerLevel");

        // Integer division: at level 25, Strength is 25/3 + 15 = 23 and Agility is 25/4 + 8 = 14.
        m_TalentStrength = (plvl / m_StrAddRate) + m_BaseStr;
        // Only a negative stored level can push a quotient below zero, and these checks lift the
        // result back to base.
        if (m_TalentStrength < m_BaseStr)
        {
            m_TalentStrength = m_BaseStr;
        }

        m_TalentAgility = (plvl / m_AgiAddRate) + m_BaseAgi;
        if (m_TalentAgility < m_BaseAgi)
        {
            m_TalentAgility = m_BaseAgi;
        }

        m_TalentPowerShot = (plvl / m_ThuAddRate) + m_BaseThu;
        if (m_TalentPowerShot < m_BaseThu)
        {
            m_TalentPowerShot = m_BaseThu;
        }

        m_TalentFatalBlow = (plvl / m_CriAddRate) + m_BaseCri;
        if (m_TalentFatalBlow < m_BaseCri)
        {
            m_TalentFatalBlow = m_BaseCri;
        }

        m_TalentMultiArrow = (plvl / m_MutAddRate) + m_BaseMut;
        if (m_TalentMultiArrow < m_BaseMut)
        {
            m_TalentMultiArrow = m_BaseMut;
        }

    }
}
