using UnityEngine;

// 金币丰收: extra coins for each monster killed (GameRunningData.extraGold).
public class Talent_ExtraGold : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_ExtraGold()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Extra Gold";
		m_level = 0;
		m_description = "Gain more gold from monsters.";
		
		// Costs step by 200: 400, 600 … 2200.
		m_Cost = Steps(MAXLEVEL, 400, 200);
		
		// One more coin a kill for each level: 0 … 10.
		m_value = Steps(MAXLEVEL + 1, 0, 1);
	}
}
