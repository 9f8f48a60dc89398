/*
 * Sets up Toast Analytics from the SDKSetting asset and forwards events and currency gains and
 * spends to it. Init adds a plug-in controller object, sets debug mode, initializes with the app
 * and company IDs and the app version, then traces activation. OnApplicationPause traces
 * deactivation on pause and activation on resume.
 */
using Toast.Analytics;
using UnityEngine;

public class ToastAnalyticsManager
{
	public void Init(){
    GameObject gameAnalyticsSdkObject = new GameObject("GameAnalyticsUnityPluginController");
    gameAnalyticsSdkObject.AddComponent<GameAnalyticsUnityPluginController>();

    SDKSetting config = Resources.Load<SDKSetting> ("SDKSetting");
    GameAnalytics.setDebugMode(config.isDebug);
    int ret = GameAnalytics.initializeSdk(config.toastAppID, config.toastCompanyID, Application.version, false);
    // A nonzero return only logs a message; Init still goes on to trace activation.
    if (ret != 0) {
      Debug.Log("Toast Analytics Fail ");
    }
    GameAnalytics.traceActivation();
  }

	public void OnApplicationPause(bool isPause){
    if (isPause)
    {
      GameAnalytics.traceDeactivation();
    }
    else
    {
      GameAnalytics.traceActivation();
    }
	}

	public void LogEvent(string type, string code, string param1, string param2, double value, int level){
    GameAnalytics.traceEvent(type, code, param1, param2, value, level);
	}

  public void GetItem(string usageCode, string type, double acquisitionAmount, int level)
  {
    GameAnalytics.traceMoneyAcquisition(usageCode, type, acquisitionAmount, level);
  }

  public void UseItem(string usageCode, string type, double acquisitionAmount, int level)
  {
    GameAnalytics.traceMoneyConsumption(usageCode, type, acquisitionAmount, level);
  }
}
