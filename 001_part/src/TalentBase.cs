using UnityEngine;

/// <summary>
/// Base of every talent and magic (Talent_*, Mana_01, Fire_*, Ice_*, Thunder_*). m_level is the bought
/// level, m_value the table Value(level) reads; m_loaded true means the talent is still locked.
/// </summary>
public class TalentBase
{
	public string m_name;
	public string m_description;
	public string m_precondition;
	
	public int m_level;
	public int m_MaxLevel;
	public bool m_loaded;
	
	protected int[] m_value;
	protected float[] m_RealValue;
	
	/// <summary>
	/// Price of the next level.
	/// </summary>
	public virtual int Require()
	{
		return 0;
	}
	
	public virtual int Value(int Level)
	{
		return 0;
	}
}
