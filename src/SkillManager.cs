using UnityEngine;

/// <summary>
/// The magic of the battle: which tier of fire, ice and thunder is equipped (prefs
/// CurrentMagicEquip_*, 0..2, -1 none), what a cast costs and how hard it hits. The talent values
/// (GameRunningData Fire_01 ... Thunder_03) are the power: Fire_01 is 120 at level 1 while the
/// whole mana pool at Mana Research 1 is 100, so they cannot be the cost. The cost is ManaCost
/// per tier, within the pool each tier's precondition guarantees (tier 2 needs Mana Research 3,
/// 140 mana; tier 3 needs 5, 180 mana).
/// </summary>
public class SkillManager : MonoBehaviour
{
	public static SkillManager m_pIns;

	public const int FIRE = 0;
	public const int ICE = 1;
	public const int THUNDER = 2;
	public const int SUPERBOMB = 3;

	public static string[] ElementName = { "Fire", "Ice", "Thunder", "SuperBomb" };

	// 每一阶魔法消耗的魔法值
	public int[] ManaCost = { 50, 80, 120 };
	// 技能的作用半径
	public float Radius = 150f;

	// 装备的魔法阶数, -1 没有
	public int[] m_Tier = { -1, -1, -1 };

	void Awake()
	{
		m_pIns = this;
	}

	void InitAll()
	{
		for (int i = 0; i < 3; i++)
		{
			m_Tier[i] = PlayerPrefs.GetInt("CurrentMagicEquip_" + ElementName[i]);
			Debug.Log(":  Skill " + ElementName[i] + (m_Tier[i] < 0 ? " locked" : " tier " + (m_Tier[i] + 1)));
		}
	}

	// 清除正在施放的技能
	void Init()
	{
		SkillUIController.m_pIns.SendMessage("StopCreate");
	}

	void RestartAll()
	{
		for (int i = 0; i < 3; i++)
		{
			SkillUIController.m_pIns.SkillButtons[i].SendMessage(m_Tier[i] < 0 ? "Locked" : "Restart");
		}
		SkillUIController.m_pIns.SendMessage("FreshMP");
	}

	// 暂停结束, 恢复游戏速度
	void SpeedUp()
	{
		Time.timeScale = GameRunningData.m_pIns.GameSpeed;
	}

	void StopAll()
	{
		Init();
	}

	// 教学关的演示魔法: 不耗魔法, 不计冷却
	void TeachFire()
	{
		SkillUIController.m_pIns.Spell(FIRE);
	}

	void TeachIce()
	{
		SkillUIController.m_pIns.Spell(ICE);
	}

	void TeachThunder()
	{
		SkillUIController.m_pIns.Spell(THUNDER);
	}

	public int Cost(int Element)
	{
		return ManaCost[m_Tier[Element]];
	}

	/// <summary>
	/// Power of the equipped tier raised by the mage building's bonus (percent); 0 when nothing
	/// is equipped, and for the super bomb.
	/// </summary>
	public int Power(int Element)
	{
		if (Element == SUPERBOMB || m_Tier[Element] < 0)
		{
			return 0;
		}
		GameRunningData d = GameRunningData.m_pIns;
		int[] Value = { d.Fire_01, d.Fire_02, d.Fire_03, d.Ice_01, d.Ice_02, d.Ice_03, d.Thunder_01, d.Thunder_02, d.Thunder_03 };
		int[] Extra = { d.g_ExtraDamage_Fire, d.g_ExtraDamage_Ice, d.g_ExtraDamage_Thunder };
		return (int)(Value[Element * 3 + m_Tier[Element]] * (1f + Extra[Element] * 0.01f));
	}
}
