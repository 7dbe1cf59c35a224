/*
 * Armageddon talent tables: three 10-entry arrays filled in the constructor and read by level,
 * with any level of 10 or more returning the final entry.
 */
using UnityEngine;

public class Fire_03 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Fire_03()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Armageddon";
		m_level = 0;
		m_description = "Advanced fire spells.";
		
		// Shown text only; this class enforces none of it.
		m_precondition = "    Need:\nManaResearch 5\nMeteor 2";
		
		m_Requires[0] = 19;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			// Steps by MAXLEVEL, so each entry is 10 above the last: 19, 29 through 109.
			m_Requires[i] += m_Requires[i - 1] + MAXLEVEL;
		}
		
		m_value = new int[MAXLEVEL];
		m_value[0] = 400; // 사용 마나
		// Values rise by 200: 400, 600 through 2200.
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 200;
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
