using UnityEngine;

// 多重箭矢: arrows a shot and the damage of each in % (GameRunningData.MultiArrowNumber / MultiArrowDamage).
public class Talent_MultiArrow : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	// BowBase spreads 1 to 5 arrows; more arrows share the damage, so the total still grows:
	// 100, 100, 110, 120, 135, 150, 165, 180, 200, 225, 250 %.
	private int[] m_ArrowNumber = new int[] { 1, 2, 2, 2, 3, 3, 3, 4, 4, 5, 5 };
	private int[] m_ArrowDamage = new int[] { 100, 50, 55, 60, 45, 50, 55, 45, 50, 45, 50 };
	
	public Talent_MultiArrow()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Multi Arrow";
		m_level = 0;
		m_description = "Shoot several arrows at once.";
		
		// Costs step by 150: 300, 450 … 1650.
		m_Cost = Steps(MAXLEVEL, 300, 150);
		
		m_value = m_ArrowNumber;
	}
	
	public int GetArrowNumber(int Level)
	{
		return Value(Level);
	}
	
	/// <summary>
	/// Damage of each arrow in % of WeaponAP, clamped like Value.
	/// </summary>
	public int GetArrowDamage(int Level)
	{
		return Top(m_ArrowDamage, Level);
	}
}
