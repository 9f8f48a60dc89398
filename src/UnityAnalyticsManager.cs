/*
 * Sends single-parameter custom events to Unity Analytics, while Init and OnApplicationPause do
 * nothing. The four LogEvent overloads differ only in value type, and each boxes its value into a
 * one-entry object dictionary passed to AnalyticsEvent.Custom.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class UnityAnalyticsManager
{
	public void Init(){

  }

	public void OnApplicationPause(bool isPause){

	}

	public void LogEvent(string name, string paramName, string value){
		AnalyticsEvent.Custom(name, new System.Collections.Generic.Dictionary<string, object>(){ { paramName, value},});
  }

  public void LogEvent(string name, string paramName, double value)
  {
    AnalyticsEvent.Custom(name, new System.Collections.Generic.Dictionary<string, object>() { { paramName, value }, });
  }

  public void LogEvent(string name, string paramName, int value)
  {
    AnalyticsEvent.Custom(name, new System.Collections.Generic.Dictionary<string, object>() { { paramName, value }, });
  }

  public void LogEvent(string name, string paramName, long value)
  {
    AnalyticsEvent.Custom(name, new System.Collections.Generic.Dictionary<string, object>() { { paramName, value }, });
  }
}
