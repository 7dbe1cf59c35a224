using UnityEngine;

public class Weapon_01 : WeaponBase 
{
	public Weapon_01()
	{
		m_precondition = "Need:\nLevel. 1\nto unlock. ";
		
		// Overwrites the text above, leaving the bare unlock level "1".
		m_precondition = "1";
		
		m_name = "Volcano Lv.1";
		m_level = 0;
		m_description = "Strength + 1";

		// Both prices are zero; FreshWeaponLevel hands it out at player level 1.
		m_CoinsRequires = 0;
		m_GemsRequires = 0;
		
		m_TalentStrength = 1;
		m_TalentAgility = 0;
	}
}
