/*
 * Volcano Lv.2 weapon data: precondition "5", no coin or gem cost, and a Strength bonus of 2.
 */
using UnityEngine;

public class Weapon_04 : WeaponBase 
{
	public Weapon_04()
	{
		m_precondition = "Need:\nLevel. 5\nto unlock. ";
		
		m_precondition = "5";
		
		m_name = "Volcano Lv.2";
		m_level = 0;
		m_description = "Strength + 2";

		m_CoinsRequires = 0;
		m_GemsRequires = 0;
		
		m_TalentStrength = 2;
		m_TalentAgility = 0;
	}
}
