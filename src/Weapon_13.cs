/*
 * Volcano Lv.5 weapon data: precondition "30", no coin or gem cost, Strength 7 and Agility 2.
 */
using UnityEngine;

public class Weapon_13 : WeaponBase 
{
	public Weapon_13() 
	{
		m_precondition = "Need:\nLevel. 30\nto unlock. ";
		
		m_precondition = "30";
		
		m_name = "Volcano Lv.5";
		m_level = 0;
		m_description = "Strength + 7, Agility + 2";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 0;
		
		m_TalentStrength = 7;
		m_TalentAgility = 2;
		
	}
}
