// Stand-in for the GameAnalytics plug-in: no analytics service here, events are only logged. Not the plug-in's code.
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Debug.Log("GA design: " + eventName); }
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount)
			{
				Debug.Log("GA business: " + eventName + " " + amount + " " + currency);
			}
		}
	}
}
