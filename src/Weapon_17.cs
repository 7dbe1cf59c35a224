/*
 * Phantom Lv.6 weapon data: precondition "40", a cost of 23000 coins, Strength 8, Agility 6 and
 * PowerShot 4.
 */
using UnityEngine;

public class Weapon_17 : WeaponBase 
{
	public Weapon_17() 
	{
		m_precondition = "Need:\nLevel. 40\nto unlock. ";
		
		m_precondition = "40";
		
		m_name = "Phantom Lv.6";
		m_level = 0;
		m_description = "Strength + 8, Agility + 6, Thump + 4";
		
		m_CoinsRequires = 23000;
		m_GemsRequires = 0;
		
		m_TalentStrength = 8;
		m_TalentAgility = 6;
		m_TalentPowerShot = 4;
	}
}
