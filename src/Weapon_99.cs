/*
 * Gem Princess, costing 150 gems, with talent bonuses that grow with player level: GetValue
 * computes each one as PlayerLevel / rate + base from the constructor's values, using integer
 * division, so a bonus steps up only at multiples of its rate.
 */
using UnityEngine;

public class Weapon_99: WeaponBase 
{
    public Weapon_99()
    {
        m_name = "Gem Princess";
        m_level = 0;
        m_description = "Strength + 20, Agility + 20";

        m_description = "Auto-Upgrade Lv. 3. Power increases as level up.";

        m_BaseStr = 8;
        m_BaseAgi = 6;
        m_BaseThu = 3;
        m_BaseCri = 3;
        m_BaseMut = 3;

        m_StrAddRate = 5;
        m_AgiAddRate = 6;
        m_ThuAddRate = 15;
        m_CriAddRate = 16;
        m_MutAddRate = 16;
        m_GemsRequires = 150;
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
        // An absent key reads as 0, which leaves all five stats at base.
        int plvl = PlayerPrefs.GetInt("PlayerLevel");

        // At level 30: Strength is 30/5 + 8 = 14, Agility is 30/6 + 6 = 11, PowerShot is 30/15 + 3
        // = 5, and FatalBlow is 30/16 + 3 = 4.
        m_TalentStrength = (plvl / m_StrAddRate) + m_BaseStr;
        // A result can fall below base only for a negative level.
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
