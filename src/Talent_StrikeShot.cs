using UnityEngine;

// 感应: bought and shown; no GameRunningData field takes its value.
public class Talent_StrikeShot : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_StrikeShot()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Strike Shot";
		m_level = 0;
		m_description = "Sense the weak points of monsters.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Cost = Steps(MAXLEVEL, 200, 100);
		
		// 5 a level: 0 … 50.
		m_value = Steps(MAXLEVEL + 1, 0, 5);
	}
}
