using GameAnalyticsSDK;
using UnityEngine;

public class GameAnalyticsMananger
{
  public void Init(){
    GameAnalytics.Initialize();
  }

	public void OnApplicationPause(bool isPause){
		// Manual session handling is enabled on resume and disabled on pause. With it on, the
		// plug-in starts no session itself, so resume starts one.
		GameAnalytics.SetEnabledManualSessionHandling(!isPause);
		if (!isPause) GameAnalytics.StartSession();
	}

  public void LogEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
  {
    GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
  }

  public void GetItem(string currency, float amount, string itemType, string itemId)
  {
    // Source records currency gained.
    GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, currency, amount, itemType, itemId);
  }

  public void UseItem(string currency, float amount, string itemType, string itemId)
  {
    // Sink records currency spent.
    GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, currency, amount, itemType, itemId);
  }
}
