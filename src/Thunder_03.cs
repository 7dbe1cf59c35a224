/*
 * Tornado talent tables: requirement, value and real-value arrays of 10 entries, filled in the
 * constructor and read by level, with any level of 10 or more giving entry 9.
 */
using UnityEngine;

public class Thunder_03 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Thunder_03()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		
		m_name = "Tornado";
		m_level = 0;
		m_description = "Advanced cyclone spells.";
		// Shown to the player; this class does not enforce it.
		m_precondition = "    Need:\nManaResearch 5\nStormWind 2";
		
		// Requirements grow by 5: 20, 25 through 65.
		m_Requires[0] = 20;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 5;
		}
		
		m_value = new int[MAXLEVEL];
		m_value[1] = 200; // 사용 마나
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 60;
		}
		
		m_RealValue = new float[MAXLEVEL];
		m_RealValue[0] = 1.5f;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			// Rises by 0.15 × i at each step, from 1.5 to 8.25.
			m_RealValue[i] += m_RealValue[i - 1] + (i * 0.15f);
		}		
	}
	
	public override int Require()
	{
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
