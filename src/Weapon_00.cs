using UnityEngine;

// The wooden bow every player starts with (CurrentEquip 0); owned from the start and never locked.
public class Weapon_00 : WeaponBase 
{
	public Weapon_00() 
	{
		m_name = "Wooden Bow";
		m_level = 1;
		m_description = "A plain wooden bow.";
		
		m_precondition = "1";
		
		m_TalentStrength = 0;
		m_TalentAgility = 0;
		
		m_CoinsRequires = 0;
		m_GemsRequires = 0;
	}
}
