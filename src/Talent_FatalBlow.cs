using UnityEngine;

// 致命 (Critical): chance of a critical hit in % (GameRunningData.CriticalRate).
public class Talent_FatalBlow : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_FatalBlow()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Critical";
		m_level = 0;
		m_description = "Chance of a critical hit.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Cost = Steps(MAXLEVEL, 200, 100);
		
		// 3 % a level: 0 … 30 %.
		m_value = Steps(MAXLEVEL + 1, 0, 3);
	}
}
