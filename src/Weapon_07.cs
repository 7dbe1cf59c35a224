/*
 * Volcano Lv.3 weapon data: precondition "10", no coin or gem cost, Strength 3 and Agility 1.
 */
using UnityEngine;

public class Weapon_07 : WeaponBase 
{
	public Weapon_07() 
	{
		m_precondition = "Need:\nLevel. 10\nto unlock. ";
		
		m_precondition = "10";
		
		m_name = "Volcano Lv.3";
		m_level = 0;
		m_description = "Strength + 3, Agility + 1";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 0;

		m_TalentStrength = 3;
		m_TalentAgility = 1;
		
	}
}
