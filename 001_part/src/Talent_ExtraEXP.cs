using UnityEngine;

// 经验强化: extra EXP after a stage, 5 % a point (GameRunningData.extraEXP).
public class Talent_ExtraEXP : TalentBase
{
	public const int MAXLEVEL = 10;
	public int MaxLevel;
	
	private int[] m_Requires = new int[MAXLEVEL];
	
	public Talent_ExtraEXP()
	{
		MaxLevel = MAXLEVEL;
		m_MaxLevel = MAXLEVEL;
		m_name = "Extra EXP";
		m_level = 0;
		m_description = "Gain more experience from every stage.";
		
		// Costs step by 150: 300, 450 … 1650.
		m_Requires[0] = 300;
		for(int i = 1; i < MAXLEVEL; i++)
		{
			m_Requires[i] += m_Requires[i - 1] + 150;
		}
		
		// Levels run 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
		// One point a level (shown x5 as %): 0 … 10.
		m_value = new int[MAXLEVEL + 1];
		for(int i = 0; i <= MAXLEVEL; i++)
		{
			m_value[i] = i;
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
