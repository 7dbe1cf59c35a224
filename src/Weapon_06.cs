/*
 * Hurricane Lv.2 weapon data: precondition "5", a cost of 10 gems, Strength 3, Agility 2 and
 * PowerShot 1.
 */
using UnityEngine;

public class Weapon_06 : WeaponBase 
{
	public Weapon_06() 
	{
		m_precondition = "Need:\nLevel. 5\nto unlock. ";
		
		m_precondition = "5";
		
		m_name = "Hurricane Lv.2";
		m_level = 0;
		m_description = "Strength + 3, Agility + 2, Thump + 1";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 10;	
		
		m_TalentStrength = 3;
		m_TalentAgility = 2;
		m_TalentPowerShot = 1;
	}
}
