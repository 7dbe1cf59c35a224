using UnityEngine;

// 冲击 (Thump, logged "Bash"): knock-back time (GameRunningData.JiTuiTime).
public class Talent_PowerShot : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Talent_PowerShot()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Thump";
		m_level = 0;
		m_description = "Arrows knock monsters back.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Requires[0] = 200;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 100;
		}
		
		// Levels run 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
		// Knock-back of 0.05 s a level, 0 … 0.5 s; the value shown is in hundredths of a second.
		m_value = new int[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_value[i] = 5 * i;
		}
		
		m_RealValue = new float[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_RealValue[i] = m_value[i] / 100f;
		}
	}
	
	/// <summary>
	/// m_level indexes the cost of the next level; at the cap it repeats the last cost.
	/// </summary>
	public override int Require()
	{
		if(m_level < MAXLEVEL)
			return m_Requires[m_level];
			
		return m_Requires[MAXLEVEL - 1];
	}
	
	/// <summary>
	/// Level must be non-negative; anything above MAXLEVEL returns the top entry.
	/// </summary>
	public override int Value(int Level)
	{
		if(Level >= MAXLEVEL) 
		{
			return m_value[MAXLEVEL];
		}
		return m_value[Level];
	}
	
	/// <summary>
	/// Level is clamped the same way as Value.
	/// </summary>
	public float RealValue(int Level)
	{
		if(Level >= MAXLEVEL) 
		{
			return m_RealValue[MAXLEVEL];
		}
		return m_RealValue[Level];
	}
}
