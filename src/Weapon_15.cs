/*
 * Hurricane Lv.5 weapon data: precondition "30", a cost of 80 gems, Strength 8, Agility 6,
 * PowerShot 2, FatalBlow 3 and MultiArrow 2.
 */
using UnityEngine;

public class Weapon_15: WeaponBase 
{
	public Weapon_15() 
	{
		m_precondition = "Need:\nLevel. 30\nto unlock. ";
		
		m_precondition = "30";
		
		m_name = "Hurricane Lv.5";
		m_level = 0;
		m_description = "Strength + 8, Agility + 6, Thump + 2\nCritical + 3, MultiArrow + 2";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 80;
		
		m_TalentStrength = 8;
		m_TalentAgility = 6;
		m_TalentPowerShot = 2;
		m_TalentFatalBlow = 3;
		m_TalentMultiArrow = 2;
		
	}
}
