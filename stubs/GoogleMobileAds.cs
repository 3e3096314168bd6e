// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): there is no ad server, so a request only
// prints one line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Engine.Print("ad requested: " + adUnitId);
    }
}
