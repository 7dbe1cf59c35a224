// Stand-in for the game's network time (daily reward): answers with this machine's clock.
using System;
using UnityEngine;

/// <summary>
/// Time for the daily reward. The game took it from the network; this one answers with the machine's clock.
/// </summary>
public class DailyTime : MonoBehaviour
{
	public static DailyTime m_pIns;

	public int m_getInternetTimeResult;			// 1 once the time is known
	public DateTime m_currentDateTime;

	void Awake()
	{
		m_pIns = this;
		m_currentDateTime = DateTime.Now;
		m_getInternetTimeResult = 1;
	}

	/// <summary>
	/// Parses what TalentManager stores with DateTime.ToString(), in the same (current) culture.
	/// </summary>
	public DateTime StringToDateTime(string s)
	{
		return DateTime.Parse(s);
	}
}
