/*
 * Frost Nova talent tables: three 10-entry arrays filled once in the constructor. Require indexes
 * by the current m_level, and Value and RealValue index by the level passed in, each clamped at
 * entry 9.
 */
using UnityEngine;

public class Ice_02 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Ice_02()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Frost Nova";
		m_level = 0;
		m_description = "Intermediate ice spells.";
		
		// Prerequisite text for display; it is not checked in this class.
		m_precondition = "    Need:\nManaResearch 3\nGlacialSpike 3";
		
		// Requirements grow by 5: 10, 15 through 55.
		m_Requires[0] = 10;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 5;
		}
		
		m_value = new int[MAXLEVEL];
		m_value[1] = 120; // 사용 마나
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 75;
		}
		
		m_RealValue = new float[MAXLEVEL];
		m_RealValue[0] = 3;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_RealValue[i] += m_RealValue[i - 1] + (i * 0.3f);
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
		// Level must be non-negative; only the upper end is clamped.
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
