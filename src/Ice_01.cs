/*
 * Glacial Spike talent tables: 10-entry requirement, value and real-value arrays built in the
 * constructor and read by level, clamped to the last entry at level 10 and above.
 */
using UnityEngine;

public class Ice_01 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;	
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Ice_01()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Glacial Spike";
		m_level = 0;
		m_description = "Primary Ice Spells, fresze monsters.";
	
		// Requirements grow by 4: 4, 8 through 40.
		m_Requires[0] = 4;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 4;
		}
		
		m_value = new int[MAXLEVEL];
		m_value[1] = 45; // 사용 마나
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 45;
		}
		
		m_RealValue = new float[MAXLEVEL];
		m_RealValue[0] = 3;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			// Adds 0.3 × i at each step: 3, 3.3, 3.9, up to 16.5 at entry 9.
			m_RealValue[i] += m_RealValue[i - 1] + (i * 0.3f);
		}		
	}
	
	public override int Require()
	{
		// m_level starts at 0 here, so Require first returns 4.
		if(m_level < MAXLEVEL)
			return m_Requires[m_level];
			
		return m_Requires[MAXLEVEL-1];
	}
	
	public override int Value(int Level)
	{
		if(Level >= MAXLEVEL) 
		{
			return m_value[MAXLEVEL-1];
		}
		return m_value[Level];
	}	
	
	public float RealValue(int Level)
	{
		if(Level >= MAXLEVEL) 
		{
			return m_RealValue[MAXLEVEL-1];
		}
		return m_RealValue[Level];
	}
}
