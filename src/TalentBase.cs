using UnityEngine;

/// <summary>
/// Base of every talent and magic (Talent_*, Mana_01, Fire_*, Ice_*, Thunder_*). m_level is the bought
/// level, m_Cost the price of each next level, m_value the table Value(level) reads; m_loaded true means
/// the talent is still locked. Mana_01, Fire_*, Ice_* and Thunder_* keep their own tables and overrides.
/// </summary>
public class TalentBase
{
	public string m_name;
	public string m_description;
	public string m_precondition;
	
	public int m_level;
	public int m_MaxLevel;
	public bool m_loaded;
	
	protected int[] m_Cost;
	protected int[] m_value;
	protected float[] m_RealValue;
	
	/// <summary>
	/// Price of the next level: m_level indexes m_Cost; at the cap it repeats the last cost.
	/// </summary>
	public virtual int Require()
	{
		return Top(m_Cost, m_level);
	}
	
	/// <summary>
	/// m_value holds levels 0 … MAXLEVEL; the equipped bow's bonus levels go above and read the top entry.
	/// Level must be non-negative.
	/// </summary>
	public virtual int Value(int Level)
	{
		return Top(m_value, Level);
	}
	
	/// <summary>
	/// Level is clamped the same way as Value.
	/// </summary>
	public float RealValue(int Level)
	{
		return Top(m_RealValue, Level);
	}
	
	protected static T Top<T>(T[] table, int Level)
	{
		return table[Level < table.Length ? Level : table.Length - 1];
	}
	
	/// <summary>
	/// count entries: first, first + step, first + 2 * step …
	/// </summary>
	protected static int[] Steps(int count, int first, int step)
	{
		int[] table = new int[count];
		for(int i = 0; i < count; i++)
		{
			table[i] = first + step * i;
		}
		return table;
	}
}
