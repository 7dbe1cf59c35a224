using UnityEngine;

// 力量: arrow damage (GameRunningData.WeaponAP).
public class Talent_Strength : TalentBase
{
	public const int MAXLEVEL = 20;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Talent_Strength()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Strength";
		m_level = 1;
		m_description = "Increase the damage of your arrows.";
		
		// Costs step by 100: 100, 200 … 2000.
		m_Requires[0] = 100;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 100;
		}
		
		// Levels run 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
		// Damage steps by 5: 25, 30 (level 1) … 125.
		m_value = new int[MAXLEVEL + 1];
		m_value[0] = 25;
		for(int i = 1; i <= MAXLEVEL; i++)
		{
			m_value[i] += m_value[i - 1] + 5;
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
