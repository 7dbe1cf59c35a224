/*
 * Phantom Lv.2 weapon data: precondition "5", a cost of 1500 coins, and Strength and Agility
 * bonuses of 2.
 */
using UnityEngine;

public class Weapon_05 : WeaponBase 
{
	public Weapon_05() 
	{
		m_precondition = "  Need:\nLevel. 5\nto unlock ";
		
		m_precondition = "5";
				
		m_name = "Phantom Lv.2";
		m_level = 0;
		m_description = "Strength + 2, Agility + 2";
		
		m_CoinsRequires = 1500;
		m_GemsRequires = 0;
		
		m_TalentStrength = 2;
		m_TalentAgility = 2;		
	}
}
