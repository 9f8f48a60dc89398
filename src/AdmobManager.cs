using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Requests the interstitial whose unit id SDKSetting holds, and shows it when asked.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    InterstitialAd interstitial;

    public void Init()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        SDKSetting config = Resources.Load<SDKSetting>("SDKSetting");
        interstitial = new InterstitialAd(config.admobInterstitialID);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Shows the interstitial only when one has loaded. The next one is requested either way.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestInterstitial();
    }
}
