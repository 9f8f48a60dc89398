/*
 * Stores the debug flag and the app IDs and keys for each service as an asset; the Flurry and
 * Toast managers load it through Resources.Load.
 */
using UnityEngine;

public class SDKSetting : ScriptableObject
{
	public bool isDebug;
	public string toastAppID;
	public string toastCompanyID;

  public string flurryAndroidKey;
  public string flurryIOSKey;

	public string admobBannerID;
	public string admobBigBannerID;
	public string admobInterstitialID;
	public string admobRewardID;

	public string unityPlacmentID;
}
