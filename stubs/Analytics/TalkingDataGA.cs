// Stand-in for the TalkingData game analytics SDK (TalkingDataGA): logs each call instead of sending it.
using System.Collections.Generic;
using UnityEngine;

public class TalkingDataGA
{
	public static void OnStart(string appID, string channelId)
	{
		AnalyticsLog.Event("TalkingDataGA.OnStart", appID + " " + channelId);
	}

	public static void OnEnd()
	{
		AnalyticsLog.Event("TalkingDataGA.OnEnd", "");
	}

	public static string GetDeviceId()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		AnalyticsLog.Event("TalkingDataGA.OnEvent", actionId, parameters);
	}
}
