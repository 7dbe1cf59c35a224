using UnityEngine;

/// <summary>
/// Base of every bow (Weapon_00 … Weapon_100). m_level &gt; 0 means owned; m_bLock stays true until
/// TalentManager.FreshWeaponLevel unlocks the bow by player level. The m_Talent* fields are bonus levels
/// added to the bought talents while the bow is equipped.
/// </summary>
public class WeaponBase
{
	public string m_name;
	public string m_description;
	public string m_precondition;
	
	public int m_level;
	public bool m_bLock = true;
	
	public int m_CoinsRequires;
	public int m_GemsRequires;
	
	public int m_TalentStrength;
	public int m_TalentAgility;
	public int m_TalentPowerShot;
	public int m_TalentFatalBlow;
	public int m_TalentMultiArrow;
	
	// Auto-upgrade bows (Weapon_97 … Weapon_100): base bonus, and one more point per AddRate player levels.
	protected int m_BaseStr;
	protected int m_BaseAgi;
	protected int m_BaseThu;
	protected int m_BaseCri;
	protected int m_BaseMut;
	
	protected int m_StrAddRate;
	protected int m_AgiAddRate;
	protected int m_ThuAddRate;
	protected int m_CriAddRate;
	protected int m_MutAddRate;
	
	public virtual void Init()
	{
	}
	
	public virtual string Description()
	{
		return m_description;
	}
	
	public virtual int Value(int Level)
	{
		return 0;
	}
	
	/// <summary>
	/// Recomputes the bonus levels; the fixed bows keep the ones set in their constructor.
	/// </summary>
	public virtual void GetValue()
	{
	}
}
