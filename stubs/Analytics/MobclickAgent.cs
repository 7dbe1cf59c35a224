// Stand-in for the Umeng analytics SDK (MobclickAgent): logs each event instead of sending it.
using System.Collections.Generic;

public class MobclickAgent
{
	public static void onEvent(string eventId, Dictionary<string, string> attributes = null)
	{
		AnalyticsLog.Event("MobclickAgent.onEvent", eventId, attributes);
	}

	public static void onPause()
	{
		AnalyticsLog.Event("MobclickAgent.onPause", "");
	}

	public static void onResume()
	{
		AnalyticsLog.Event("MobclickAgent.onResume", "");
	}
}
