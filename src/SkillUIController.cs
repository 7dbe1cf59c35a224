using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The skill buttons of the battle (the object tagged SkillUIController). A button casts its
/// element when the element is learnt, its cooldown ring is done and the fence has the mana. The
/// spell lands at the enemy nearest the fence; the effects report back here and the damage is
/// dealt then. The super bomb item is cast the same way.
/// </summary>
public class SkillUIController : MonoBehaviour
{
	public static SkillUIController m_pIns;

	// 火, 冰, 雷 的技能按钮 (SkillUI)
	public GameObject[] SkillButtons;

	// Ice and thunder spells on their way, oldest first: SkillFinish does not say which one ended.
	private List<int> m_PendingSkill = new List<int>();
	private List<Vector3> m_PendingPosition = new List<Vector3>();

	void Awake()
	{
		m_pIns = this;
	}

	// 按钮
	void Invoke_Fire()
	{
		Cast(SkillManager.FIRE);
	}

	void Invoke_Ice()
	{
		Cast(SkillManager.ICE);
	}

	void Invoke_Thunder()
	{
		Cast(SkillManager.THUNDER);
	}

	void Invoke_SuperBomb()
	{
		CastSuperBomb(false);
	}

	void Cast(int Element)
	{
		SkillManager Skill = SkillManager.m_pIns;
		SkillCircle Circle = SkillButtons[Element].GetComponent<SkillUI>().Circle.GetComponent<SkillCircle>();
		if (Skill.m_Tier[Element] < 0 || !Circle.m_bReady || GameRunningData.m_pIns.bSpellSkill)
		{
			return;
		}

		Fence m_Fence = GameObject.Find("Fence").GetComponent<Fence>();
		if (m_Fence.m_MP < Skill.Cost(Element))
		{
			Debug.Log(":  Not enough mana for " + SkillManager.ElementName[Element]);
			SkillButtons[Element].SendMessage("ShowShadow");
			return;
		}

		SkillButtons[Element].SendMessage("Restart");
		MsgReduceMana ReduceMana = new MsgReduceMana();
		ReduceMana.m_Mana = Skill.Cost(Element);
		m_Fence.MSG_Game(ReduceMana);

		string Used = SkillManager.ElementName[Element] + "Used";
		PlayerPrefs.SetInt(Used, PlayerPrefs.GetInt(Used) + 1);
		Debug.Log(":  Cast " + SkillManager.ElementName[Element] + " cost " + ReduceMana.m_Mana);

		Spell(Element);

		//教学关
		if (GameRunningData.m_pIns.g_TeachStep == 3)
		{
			GameObject.Find("TutorialManager").SendMessage("TeachSkillFinish");
		}
	}

	// 复活时免费施放一次
	void CastSuperBomb(bool bFree)
	{
		if (!bFree)
		{
			int SuperBomb = PlayerPrefs.GetInt("SuperBomb");
			if (SuperBomb <= 0)
			{
				return;
			}
			PlayerPrefs.SetInt("SuperBomb", SuperBomb - 1);
			GameObject.FindWithTag("UIController").SendMessage("FreshSuperBombNumber");
		}
		Spell(SkillManager.SUPERBOMB);
	}

	/// <summary>
	/// Creates the spell's effect. The fireball and the bomb start up and to the left of the target
	/// (as EffectFireBall.SetDestination aims them) and fly down to it.
	/// </summary>
	public void Spell(int Element)
	{
		GameRunningData.m_pIns.bSpellSkill = true;
		Vector3 Target = FrontEnemy();
		if (Element == SkillManager.FIRE || Element == SkillManager.SUPERBOMB)
		{
			EFFECT_TYPE Type = Element == SkillManager.FIRE ? EFFECT_TYPE.Effect_FireBall : EFFECT_TYPE.Effect_SuperBomb;
			GameObject Ball = EffectFactory.m_pInstance.CreateEffect(Type, new Vector3(Target.x - 300f, 360f, 0f));
			Ball.SendMessage("SetDestination", Target);
			return;
		}
		m_PendingSkill.Add(Element);
		m_PendingPosition.Add(Target);
		EffectFactory.m_pInstance.CreateEffect(Element == SkillManager.ICE ? EFFECT_TYPE.Effect_Ice : EFFECT_TYPE.Effect_Thunder, Target);
	}

	// 离篱笆最近的活着的敌人; 没有敌人时是场地中间
	Vector3 FrontEnemy()
	{
		Vector3 Target = new Vector3(300f, 0f, 0f);
		float FirstPosition = 9999.9f;
		foreach (GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			EnemyBase enemyBase = Enemy.GetComponent("EnemyBase") as EnemyBase;
			if (enemyBase != null && enemyBase.m_HP > 0 && Enemy.transform.position.x < FirstPosition)
			{
				FirstPosition = Enemy.transform.position.x;
				Target = Enemy.transform.position;
			}
		}
		return Target;
	}

	void FreshMP()
	{
		Fence m_Fence = GameObject.Find("Fence").GetComponent<Fence>();
		for (int i = 0; i < 3; i++)
		{
			if (SkillManager.m_pIns.m_Tier[i] >= 0)
			{
				SkillButtons[i].SendMessage(m_Fence.m_MP < SkillManager.m_pIns.Cost(i) ? "ShowShadow" : "HideShadow");
			}
		}
	}

	void SpellFinish_FireBall(Vector3 Position)
	{
		Hit(SkillManager.FIRE, Position);
	}

	void SpellFinish_SuperBomb(Vector3 Position)
	{
		Hit(SkillManager.SUPERBOMB, Position);
	}

	void SkillFinish()
	{
		if (m_PendingSkill.Count == 0)
		{
			return;
		}
		int Element = m_PendingSkill[0];
		Vector3 Position = m_PendingPosition[0];
		m_PendingSkill.RemoveAt(0);
		m_PendingPosition.RemoveAt(0);
		Hit(Element, Position);
	}

	// 不再结算正在施放的技能
	void StopCreate()
	{
		m_PendingSkill.Clear();
		m_PendingPosition.Clear();
		GameRunningData.m_pIns.bSpellSkill = false;
	}

	/// <summary>
	/// Sends the spell's message to the enemies within Radius of where it landed (the bomb: to
	/// every enemy). A spell with no learnt power (the tutorial's demo) keeps the message's own
	/// default power.
	/// </summary>
	void Hit(int Element, Vector3 Position)
	{
		GameRunningData.m_pIns.bSpellSkill = false;
		float Radius = SkillManager.m_pIns.Radius;
		int Power = SkillManager.m_pIns.Power(Element);
		MessageBase Msg;
		if (Element == SkillManager.FIRE)
		{
			MsgItemFireBomb FireBomb = new MsgItemFireBomb();
			if (Power > 0) FireBomb.m_Power = Power;
			Msg = FireBomb;
		}
		else if (Element == SkillManager.ICE)
		{
			MsgSkillIce Ice = new MsgSkillIce();
			if (Power > 0) Ice.m_Power = Power;
			Msg = Ice;
		}
		else if (Element == SkillManager.THUNDER)
		{
			MsgSkillThunder Thunder = new MsgSkillThunder();
			if (Power > 0) Thunder.m_Power = Power;
			Msg = Thunder;
		}
		else
		{
			Msg = new MsgItemSuperBomb();
			Radius = 99999f;
		}

		int Count = 0;
		foreach (GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if (Vector3.Distance(Enemy.transform.position, Position) <= Radius)
			{
				Enemy.SendMessage("MSG_Game", Msg);
				Count++;
			}
		}
		Debug.Log(":  " + SkillManager.ElementName[Element] + " hit " + Count + " enemies");

		//教学关
		if (GameRunningData.m_pIns.g_TeachStep == 4)
		{
			GameObject.Find("TutorialManager").SendMessage("TeachUseMeat");
		}
	}
}
