using UnityEngine;

// 防护 (logged "Rampart"): HP of the fence (GameRunningData.TalentHP).
public class Talent_PenetrateShot : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Talent_PenetrateShot()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Rampart";
		m_level = 0;
		m_description = "Strengthen the fence, more HP.";
		
		// Costs step by 100: 200, 300 … 1100.
		m_Requires[0] = 200;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 100;
		}
		
		// Levels run 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
		// Fence HP steps by 50: 100 (level 0) … 600.
		m_value = new int[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_value[i] = 100 + 50 * i;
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
}
