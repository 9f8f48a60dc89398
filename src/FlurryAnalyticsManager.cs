/*
 * Starts a Flurry session from the SDKSetting asset and forwards single-parameter events to it.
 * The shared instance is created on the first read of Instance. Init must run before LogEvent,
 * because Init assigns the service that LogEvent calls.
 */
using FlurryAnalytics;
using System.Collections.Generic;
using UnityEngine;

public class FlurryAnalyticsManager {
  private static FlurryAnalyticsManager instance;
  private IAnalytics service;

  public static FlurryAnalyticsManager Instance {
    get {
      if (instance == null) {
        instance = new FlurryAnalyticsManager ();
      }
      return instance;
    }
  }

  public void Init () {
    // Both the log level and the two platform session keys below come from this asset.
    SDKSetting config = Resources.Load<SDKSetting> ("SDKSetting");
    service = Flurry.Instance;

    // 로그 레벨 지정
    service.SetLogLevel (config.isDebug ? LogLevel.All : LogLevel.None);

    // 앱 버전 코드 입력
    service.LogAppVersion (Application.version);

    // 세션 시작
    service.StartSession (config.flurryIOSKey, config.flurryAndroidKey);
  }

	public void OnApplicationPause(bool isPause){

	}

	public void LogEvent(string name, string paramName, string value){
    // Wraps the one parameter in a one-entry dictionary for the service's LogEvent call.
    service.LogEvent (name, new Dictionary<string, string> () { { paramName, value }, });
	}
}
