/*
 * Phantom Lv.5 weapon data: precondition "30", a cost of 17000 coins, Strength 6, Agility 5 and
 * PowerShot 3.
 */
using UnityEngine;

public class Weapon_14 : WeaponBase 
{
	public Weapon_14() 
	{
		m_precondition = "Need:\nLevel. 30\nto unlock. ";
		
		m_precondition = "30";
		
		m_name = "Phantom Lv.5";
		m_level = 0;
		m_description = "Strength + 6, Agility + 5, Thump + 3";

		m_CoinsRequires = 17000;
		m_GemsRequires = 0;
		
		m_TalentStrength = 6;
		m_TalentAgility = 5;
		m_TalentPowerShot = 3;
	}
}
