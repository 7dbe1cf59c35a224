using UnityEngine;

/// <summary>
/// The cooldown ring of a skill button (SkillUI.Circle, a child of the button). It tells the
/// button StartCD when a cooldown starts and Finish when it is over. With the cooldown switched
/// off (GameRunningData.isSkillCD_On) it is over at once.
/// </summary>
public class SkillCircle : MonoBehaviour
{
	// 冷却时间(秒)
	public float CDTime = 5f;
	public bool m_bReady;
	private float m_Counter;

	void Update()
	{
		if (m_bReady)
		{
			return;
		}
		m_Counter += Time.deltaTime;
		if (m_Counter >= CDTime)
		{
			m_bReady = true;
			transform.parent.gameObject.SendMessage("Finish");
		}
	}

	void ReStartCD()
	{
		m_bReady = false;
		m_Counter = 0;
		transform.parent.gameObject.SendMessage("StartCD");
		CheckSkill();
	}

	// 冷却马上结束
	void Refresh()
	{
		m_bReady = false;
		m_Counter = CDTime;
	}

	void CheckSkill()
	{
		if (!GameRunningData.m_pIns.isSkillCD_On)
		{
			m_Counter = CDTime;
		}
	}
}
