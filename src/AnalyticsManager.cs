/*
 * Sends a named custom analytics event with its parameters and logs only a result other than Ok;
 * callers get no result back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class AnalyticsManager {

	public static void CheckedLogEvent(string eventName, Dictionary<string, object> parameters){
		AnalyticsResult result = Analytics.CustomEvent(eventName, parameters);
		if (result != AnalyticsResult.Ok) {
			Debug.Log("Analytics event " + eventName + " failed: " + result);
		}
	}
}
