using UnityEngine;

// 力量: arrow damage (GameRunningData.WeaponAP).
public class Talent_Strength : TalentBase
{
	public const int MAXLEVEL = 20;
	public int MaxLevel;
	
	public Talent_Strength()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Strength";
		m_level = 1;
		m_description = "Increase the damage of your arrows.";
		
		// Costs step by 100: 100, 200 … 2000.
		m_Cost = Steps(MAXLEVEL, 100, 100);
		
		// Damage steps by 5: 25, 30 (level 1) … 125.
		m_value = Steps(MAXLEVEL + 1, 25, 5);
	}
}
