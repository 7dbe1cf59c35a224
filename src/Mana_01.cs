/*
 * Mana Research talent tables, starting at level 1: a requirement array and a value array of 10
 * entries each, read by level, with no real-value table.
 */
using UnityEngine;

// 마나 주입 .. 사용 마나 업.
public class Mana_01 : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Mana_01()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Mana Research";
		m_level = 1;
		m_description = "Increase your mana.";
		
		// Requirements grow by 5: 5, 10 through 50.
		m_Requires[0] = 5;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 5;
		}		
		
		m_value = new int[MAXLEVEL];
		// Values grow by 20: 80, 100 through 260.
		m_value[0] = 80;
		
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 20;
		}
	}
	
	public override int Require()
	{
		if(m_level < MAXLEVEL)
			return m_Requires[m_level];
			
		// At m_level 10 this reads entry 9, which is 50.
		return m_Requires[m_level-1];
	}
	
	public override int Value(int Level)
	{
		if(Level >= MAXLEVEL) 
		{
			return m_value[MAXLEVEL-1];
		}
		return m_value[Level];
	}
}
