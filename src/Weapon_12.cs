/*
 * Hurricane Lv.4 weapon data: precondition "20", a cost of 60 gems, Strength 6, Agility 5,
 * PowerShot 1, FatalBlow 2 and MultiArrow 1.
 */
using UnityEngine;

public class Weapon_12: WeaponBase 
{
	public Weapon_12()
	{
		m_precondition = "Need:\nLevel. 20\nto unlock. ";
		
		m_precondition = "20";	
		
		m_name = "Hurricane Lv.4";
		m_level = 0;
		m_description = "Strength + 6, Agility + 5, Thump + 1\nCritical + 2, MultiArrow + 1";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 60;
		
		m_TalentStrength = 6;
		m_TalentAgility = 5;
		m_TalentPowerShot = 1;
		m_TalentFatalBlow = 2;
		m_TalentMultiArrow = 1;
		
	}
}
