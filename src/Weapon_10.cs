/*
 * Volcano Lv.4 weapon data: precondition "20", no coin or gem cost, Strength 5 and Agility 1.
 */
using UnityEngine;

public class Weapon_10: WeaponBase 
{
	public Weapon_10() 
	{
		m_precondition = "Need:\nLevel. 20\nto unlock. ";
		
		m_precondition = "20";
		
		m_name = "Volcano Lv.4";
		m_level = 0;
		m_description = "Strength + 5, Agility + 1";
		
		m_CoinsRequires = 0;
		m_GemsRequires = 0;

		m_TalentStrength = 5;
		m_TalentAgility = 1;
		
	}
}
