/*
 * Volcano Lv.6 weapon data: precondition "40", no coin or gem cost, Strength 9 and Agility 3.
 */
using UnityEngine;

public class Weapon_16 : WeaponBase 
{
	public Weapon_16() 
	{
		m_precondition = "Need:\nLevel. 40\nto unlock. ";
		
		m_precondition = "40";

		m_name = "Volcano Lv.6";
		m_level = 0;
		m_description = "Strength + 9, Agility + 3";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 0;

		m_TalentStrength = 9;
		m_TalentAgility = 3;
	
	}
}
