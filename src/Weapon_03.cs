/*
 * Hurricane Lv.1 weapon data: it costs 5 gems and no coins and grants Strength 2 and Agility 2.
 * Value returns 0 and Init does nothing.
 */
using UnityEngine;

public class Weapon_03 : WeaponBase 
{
	public Weapon_03() 
	{
		m_name = "Hurricane Lv.1";
		m_level = 0;
		m_description = "Strength + 2, Agility + 2";
		
		m_precondition = "Need:\nLevel. 2\nto unlock. ";
		
		m_precondition = "2";
		
		m_TalentStrength = 2;
		m_TalentAgility = 2;
		
		m_CoinsRequires = 0;
		m_GemsRequires = 5;	
	}
	
	public override void Init()
	{
	}
	
	public override string Description()
	{
		return m_description;
	}
	
	public override int Value( int Level )
	{
		return 0;
	}	
}
