/*
 * Meteor talent tables, built like the other spell talents: requirement, value and real-value
 * arrays of 10 entries, read by level, with any level of 10 or more clamped to the last entry.
 */
using UnityEngine;

public class Fire_02 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Fire_02()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Meteor";
		m_level = 0;
		m_description = "Intermediate fire spells.";
		
		// Display text only; nothing in this class checks these prerequisites.
		m_precondition = "    Need:\nManaResearch 3\nFireBall 3";
		
		// Requirements grow by 8: 14, 22 through 86.
		m_Requires[0] = 14;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 8;
		}
		
		m_value = new int[MAXLEVEL];
		m_value[0] = 150; // 사용 마나
		// Values grow by 100: 150, 250 through 1050.
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 100;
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
