/*
 * Phantom Lv.3 weapon data: precondition "10", a cost of 3000 coins, Strength 3, Agility 2 and
 * PowerShot 1.
 */
using UnityEngine;

public class Weapon_08 : WeaponBase 
{
	public Weapon_08()
	{
		m_precondition = "Need:\nLevel. 10\nto unlock. ";
		
		m_precondition = "10";
		
		m_name = "Phantom Lv.3";
		m_level = 0;
		m_description = "Strength + 3, Agility + 2, Thump + 1";

		m_CoinsRequires = 3000;
		m_GemsRequires = 0;
		
		m_TalentStrength = 3;
		m_TalentAgility = 2;
		m_TalentPowerShot = 1;		
	}
}
