/*
 * Forwards custom analytics events, each carrying one named parameter, to Firebase Analytics. Init
 * and OnApplicationPause do nothing, so this class needs no setup call before logging.
 */
using Firebase.Analytics;
using UnityEngine;

public class FirebaseAnalyticsManager {
	public void Init () {
  }

	public void OnApplicationPause(bool isPause){

	}

	/// <summary>
	/// The overloads differ only in the value type; each passes name, parameter name and value
	/// straight through.
	/// </summary>
	public void LogEvent(string name, string paramName, string value){
    FirebaseAnalytics.LogEvent (name, paramName, value);
	}

  public void LogEvent(string name, string paramName, double value){
    FirebaseAnalytics.LogEvent (name, paramName, value);
  }

  public void LogEvent(string name, string paramName, int value){
    FirebaseAnalytics.LogEvent (name, paramName, value);
  }
  public void LogEvent(string name, string paramName, long value){
    FirebaseAnalytics.LogEvent (name, paramName, value);
  }
}
