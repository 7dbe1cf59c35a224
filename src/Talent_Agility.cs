using UnityEngine;

// 敏捷: time between shots (GameRunningData.WeaponRate).
public class Talent_Agility : TalentBase
{
	public const int MAXLEVEL = 20;
	public int MaxLevel;
	
	public Talent_Agility()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Agility";
		m_level = 1;
		m_description = "Shoot your arrows faster.";
		
		// Costs step by 100: 100, 200 … 2000.
		m_Cost = Steps(MAXLEVEL, 100, 100);
		
		// Seconds between shots, 15 ms less a level: 0.44, 0.425 (level 1) … 0.14.
		// The value shown is shots a minute: 136, 141 … 428.
		m_RealValue = new float[MAXLEVEL + 1];
		m_value = new int[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_RealValue[i] = (440 - 15 * i) / 1000f;
			m_value[i] = 60000 / (440 - 15 * i);
		}
	}
}
