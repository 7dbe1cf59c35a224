/*
 * Phantom Lv.4 weapon data: precondition "20", a cost of 9000 coins, Strength 4, Agility 4 and
 * PowerShot 2.
 */
using UnityEngine;

public class Weapon_11: WeaponBase 
{
	public Weapon_11()
	{
		m_precondition = "Need:\nLevel. 20\nto unlock. ";
		
		m_precondition = "20";
		
		m_name = "Phantom Lv.4";
		m_level = 0;
		m_description = "Strength + 4, Agility + 4, Thump + 2";

		m_CoinsRequires = 9000;
		m_GemsRequires = 0;
		
		m_TalentStrength = 4;
		m_TalentAgility = 4;
		m_TalentPowerShot = 2;
	}
}
