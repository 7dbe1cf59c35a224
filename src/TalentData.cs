using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单件类: the talents (coins), the magic (gems) and the bows, with their levels kept in PlayerPrefs
/// under the keys MainLogic.InitPrefs writes. The list order is fixed by the casts in TalentManager.Start.
/// </summary>
public class TalentData
{
	/// <summary>
	/// Drag range of each tab's slot list in world x, by tab (TalentManager.ShowTable); the list starts at
	/// its max.
	/// </summary>
	public static float[] Table_MinX = new float[] { -200, -2400, -600, 0, 0, 0 };
	public static float[] Table_MaxX = new float[] { 0, 0, 0, 0, 0, 0 };
	
	// Keys in list order: 0-8 coin talents, 9 mana, 10-18 fire, ice, thunder for tiers 1 to 3.
	static string[] m_TalentKeys = new string[] {
		"Talent_01_Strength_Level", "Talent_02_Agility_Level", "Talent_03_PowerShot_Level",
		"Talent_04_FatalBlow_Level", "Talent_05_PenetrateShot_Level", "Talent_06_StrikeShot_Level",
		"Talent_09_MultiArrow_Level", "Talent_08_ExtraEXP_Level", "Talent_07_ExtraGold_Level",
		"Talent_10_Mana_01_Level",
		"Talent_11_Fire_01_Level", "Talent_14_Ice_01_Level", "Talent_17_Thunder_01_Level",
		"Talent_12_Fire_02_Level", "Talent_15_Ice_02_Level", "Talent_18_Thunder_02_Level",
		"Talent_13_Fire_03_Level", "Talent_16_Ice_03_Level", "Talent_19_Thunder_03_Level" };
	
	// Slots 0-18 are Weapon_00 … Weapon_18, 19-22 the auto-upgrade bows Weapon_97 … Weapon_100.
	static string[] m_WeaponKeys = new string[] {
		"Weapon_00_Level", "Weapon_01_Level", "Weapon_02_Level", "Weapon_03_Level", "Weapon_04_Level",
		"Weapon_05_Level", "Weapon_06_Level", "Weapon_07_Level", "Weapon_08_Level", "Weapon_09_Level",
		"Weapon_10_Level", "Weapon_11_Level", "Weapon_12_Level", "Weapon_13_Level", "Weapon_14_Level",
		"Weapon_15_Level", "Weapon_16_Level", "Weapon_17_Level", "Weapon_18_Level",
		"Weapon_97_Level", "Weapon_98_Level", "Weapon_99_Level", "Weapon_100_Level" };
	
	private List<TalentBase> m_TalentList;
	private List<WeaponBase> m_WeaponList;
	
	private static TalentData m_pInstance = null;								//单例用
	public static TalentData GetSingleton()
	{
		if(null == m_pInstance)
		{
			m_pInstance = new TalentData();
			Debug.Log(": new TalentData()   ");
		}
		return m_pInstance;
	}
	
	private TalentData()
	{
		m_TalentList = NewTalentList();
		m_WeaponList = NewWeaponList();
		GetTalentData();
		GetWeaponData();
	}
	
	/// <summary>
	/// Every talent at its starting level (Strength, Agility, Mana_01 and Fire_01 at 1, as InitPrefs).
	/// </summary>
	List<TalentBase> NewTalentList()
	{
		return new List<TalentBase> {
			new Talent_Strength(), new Talent_Agility(), new Talent_PowerShot(), new Talent_FatalBlow(),
			new Talent_PenetrateShot(), new Talent_StrikeShot(), new Talent_MultiArrow(), new Talent_ExtraEXP(),
			new Talent_ExtraGold(), new Mana_01(),
			new Fire_01(), new Ice_01(), new Thunder_01(),
			new Fire_02(), new Ice_02(), new Thunder_02(),
			new Fire_03(), new Ice_03(), new Thunder_03() };
	}
	
	List<WeaponBase> NewWeaponList()
	{
		return new List<WeaponBase> {
			new Weapon_00(), new Weapon_01(), new Weapon_02(), new Weapon_03(), new Weapon_04(), new Weapon_05(),
			new Weapon_06(), new Weapon_07(), new Weapon_08(), new Weapon_09(), new Weapon_10(), new Weapon_11(),
			new Weapon_12(), new Weapon_13(), new Weapon_14(), new Weapon_15(), new Weapon_16(), new Weapon_17(),
			new Weapon_18(), new Weapon_97(), new Weapon_98(), new Weapon_99(), new Weapon_100() };
	}
	
	public List<TalentBase> GetTalentList()
	{
		return m_TalentList;
	}
	
	public List<WeaponBase> GetWeaponList()
	{
		return m_WeaponList;
	}
	
	/// <summary>
	/// Loads the talent levels from PlayerPrefs.
	/// </summary>
	public void GetTalentData()
	{
		for(int i = 0; i < m_TalentList.Count; i++)
		{
			m_TalentList[i].m_level = PlayerPrefs.GetInt(m_TalentKeys[i]);
		}
	}
	
	public void GetWeaponData()
	{
		for(int i = 0; i < m_WeaponList.Count; i++)
		{
			m_WeaponList[i].m_level = PlayerPrefs.GetInt(m_WeaponKeys[i]);
		}
	}
	
	public void SaveTalentData()
	{
		for(int i = 0; i < m_TalentList.Count; i++)
		{
			PlayerPrefs.SetInt(m_TalentKeys[i], m_TalentList[i].m_level);
		}
	}
	
	/// <summary>
	/// Puts the levels back to the start in place (TalentManager keeps typed references to the items).
	/// </summary>
	public void ResetTalentData()
	{
		List<TalentBase> kStart = NewTalentList();
		for(int i = 0; i < m_TalentList.Count; i++)
		{
			m_TalentList[i].m_level = kStart[i].m_level;
		}
		SaveTalentData();
	}
	
	/// <summary>
	/// Only the wooden bow stays owned, and it is equipped again.
	/// </summary>
	public void ResetWeaponData()
	{
		List<WeaponBase> kStart = NewWeaponList();
		for(int i = 0; i < m_WeaponList.Count; i++)
		{
			m_WeaponList[i].m_level = kStart[i].m_level;
			PlayerPrefs.SetInt(m_WeaponKeys[i], m_WeaponList[i].m_level);
		}
		PlayerPrefs.SetInt("CurrentEquip", 0);
	}
	
	/// <summary>
	/// Arrows a shot in battle: MultiArrow at its saved level plus the equipped bow's bonus.
	/// </summary>
	public int GetTalentArrowNumber()
	{
		WeaponBase kBow = GetEquippedWeapon();
		return ((Talent_MultiArrow)m_TalentList[6]).GetArrowNumber(m_TalentList[6].m_level + kBow.m_TalentMultiArrow);
	}
	
	/// <summary>
	/// Damage of an arrow in battle (WeaponAP): Strength at its saved level plus the equipped bow's bonus.
	/// </summary>
	public int GetTalentArrowDamage()
	{
		WeaponBase kBow = GetEquippedWeapon();
		return m_TalentList[0].Value(m_TalentList[0].m_level + kBow.m_TalentStrength);
	}
	
	WeaponBase GetEquippedWeapon()
	{
		GetTalentData();
		WeaponBase kBow = m_WeaponList[PlayerPrefs.GetInt("CurrentEquip")];
		kBow.GetValue();
		return kBow;
	}
}
