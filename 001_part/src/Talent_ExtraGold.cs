using UnityEngine;

// 金币丰收: extra gold in % (GameRunningData.extraGold).
public class Talent_ExtraGold : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Talent_ExtraGold()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Extra Gold";
		m_level = 0;
		m_description = "Gain more gold from monsters.";
		
		// Costs step by 200: 400, 600 … 2200.
		m_Requires[0] = 400;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 200;
		}
		
		// Levels run 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
		// 5 % a level: 0 … 50 %.
		m_value = new int[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_value[i] = 5 * i;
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
