using UnityEngine;

public class Weapon_02 : WeaponBase 
{
	public Weapon_02()
	{
		m_precondition = "Need:\nLevel. 1\nto unlock. ";
		
		// The last assignment wins, so m_precondition stays "1".
		m_precondition = "1";
		m_name = "Phantom Lv.1";
		m_level = 0;
		m_description = "Strength + 1, Agility + 1";
		
		// Priced in coins only, at 500; the starter gift pack also gives it.
		m_CoinsRequires = 500;
		m_GemsRequires = 0;
		
		m_TalentStrength = 1;
		m_TalentAgility = 1;
	}
}
