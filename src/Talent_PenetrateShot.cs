using UnityEngine;

// 防护 (logged "Rampart"): HP of the fence (GameRunningData.TalentHP).
public class Talent_PenetrateShot : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_PenetrateShot()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Rampart";
		m_level = 0;
		m_description = "Strengthen the fence, more HP.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Cost = Steps(MAXLEVEL, 200, 100);
		
		// Fence HP steps by 50: 100 (level 0) … 600.
		m_value = Steps(MAXLEVEL + 1, 100, 50);
	}
}
