/*
 * Hurricane Lv.6 weapon data: precondition "40", a cost of 100 gems, Strength 9, Agility 8,
 * PowerShot 3, FatalBlow 4 and MultiArrow 3.
 */
using UnityEngine;

public class Weapon_18: WeaponBase 
{
	public Weapon_18()
	{
		m_precondition = "Need:\nLevel. 40\nto unlock. ";
		
		m_precondition = "40";	
		
		m_name = "Hurricane Lv.6";
		m_level = 0;
		m_description = "Strength + 9, Agility + 8, Thump + 3\nCritical + 4, MultiArrow + 3";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 100;
		
		m_TalentStrength = 9;
		m_TalentAgility = 8;
		m_TalentPowerShot = 3;
		m_TalentFatalBlow = 4;
		m_TalentMultiArrow = 3;
		
	}
}
