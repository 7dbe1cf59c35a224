using UnityEngine;

// 冲击 (Thump, logged "Bash"): knock-back time (GameRunningData.JiTuiTime).
public class Talent_PowerShot : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	public Talent_PowerShot()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Thump";
		m_level = 0;
		m_description = "Arrows knock monsters back.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Cost = Steps(MAXLEVEL, 200, 100);
		
		// Knock-back of 0.05 s a level, 0 … 0.5 s; the value shown is in hundredths of a second.
		m_value = Steps(MAXLEVEL + 1, 0, 5);
		m_RealValue = new float[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_RealValue[i] = m_value[i] / 100f;
		}
	}
}
