/*
 * Fire Ball talent tables: the constructor fills three 10-entry arrays, and Require, Value and
 * RealValue read them by level, returning the last entry for any level of 10 or more.
 */
using UnityEngine;

// 파이어 볼 스킬 습득 ..
public class Fire_01 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Fire_01()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Fire Ball";
		m_level = 1;
		m_description = "Primary Fire Spells, burn monsters.";
		
		// Entries grow by 5: 4, 9, 14 through 49.
		m_Requires[0] = 4;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 5;
		}
				
		m_value = new int[MAXLEVEL];
		m_value[0] = 60; // 사용 마나
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] = m_value[i - 1] + 60;
		}
		
		m_RealValue = new float[MAXLEVEL];
		m_RealValue[0] = 3;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			// Adds 0.3 × i at each step, so entry 2 is 3.9 and entry 9 is 16.5.
			m_RealValue[i] += m_RealValue[i - 1] + (i * 0.3f);
		}	
	}
	
	public override int Require()
	{
		// Because m_level starts at 1, this first returns 9.
		if(m_level < MAXLEVEL)
			return m_Requires[m_level];
			
		return m_Requires[MAXLEVEL - 1];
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
