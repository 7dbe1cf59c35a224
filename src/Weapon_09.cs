/*
 * Hurricane Lv.3 weapon data: precondition "10", a cost of 30 gems, Strength 4, Agility 3,
 * PowerShot 1 and FatalBlow 1.
 */
using UnityEngine;

public class Weapon_09: WeaponBase 
{
	public Weapon_09()
	{
		m_precondition = "Need:\nLevel. 10\nto unlock. ";
		
		m_precondition = "10";
		
		m_name = "Hurricane Lv.3";
		m_level = 0;
		m_description = "Strength + 4, Agility + 3, Thump + 1\nCritical +1";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 30;
		
		m_TalentStrength = 4;
		m_TalentAgility = 3;
		m_TalentPowerShot = 1;
		m_TalentFatalBlow = 1;	
	}
}
