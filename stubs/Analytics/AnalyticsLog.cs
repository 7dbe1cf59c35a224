// Stand-in only (no SDK has it): the line the analytics stand-ins print for each event, e.g. "analytics MobclickAgent.onEvent Relive {numShengShui=0}".
using System.Collections;
using UnityEngine;

public static class AnalyticsLog
{
	public static void Event(string call, string eventId, IDictionary parameters = null)
	{
		string text = "";
		if (parameters != null)
			foreach (DictionaryEntry e in parameters) text += (text == "" ? "" : ", ") + e.Key + "=" + e.Value;
		Debug.Log("analytics " + call + " " + eventId + (parameters == null ? "" : " {" + text + "}"));
	}
}
