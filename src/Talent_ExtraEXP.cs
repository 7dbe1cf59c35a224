using UnityEngine;

// 经验强化: extra EXP after a stage, 5 % a point (GameRunningData.extraEXP).
public class Talent_ExtraEXP : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_ExtraEXP()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Extra EXP";
		m_level = 0;
		m_description = "Gain more experience from every stage.";
		
		// Costs step by 150: 300, 450 … 1650.
		m_Cost = Steps(MAXLEVEL, 300, 150);
		
		// One point a level (shown x5 as %): 0 … 10.
		m_value = Steps(MAXLEVEL + 1, 0, 1);
	}
}
