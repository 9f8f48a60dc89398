// Stand-in for the Google Mobile Ads plug-in and its ad service, which are not rebuilt here: an
// interstitial loads as soon as it is requested, and showing it prints it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("[ads] interstitial " + adUnitId + " requested");
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("[ads] interstitial " + adUnitId + " shown");
        }
    }
}
