// Stand-in for the game's wrapper of the Flurry analytics SDK: each event is logged.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's wrapper of the Flurry analytics SDK. There is no Flurry here: each event is logged.
/// </summary>
public class FlurryManager : MonoBehaviour
{
	public static FlurryManager m_pIns;

	void Awake()
	{
		m_pIns = this;
	}

	public void LogEvent(string eventName)
	{
		AnalyticsLog.Event("Flurry.LogEvent", eventName);
	}

	public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
	{
		AnalyticsLog.Event("Flurry.LogEvent", eventName, parameters);
	}
}
