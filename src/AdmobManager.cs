using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Requests the interstitial whose unit id SDKSetting holds, and shows it when asked.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    InterstitialAd interstitial;
    string interstitialID;

    public void Init()
    {
        interstitialID = Resources.Load<SDKSetting>("SDKSetting").admobInterstitialID;
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialID);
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
