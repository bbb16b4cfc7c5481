// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): a design event prints.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			Engine.print("analytics: " + eventName);
		}
	}
}
