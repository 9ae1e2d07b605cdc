// Stand-in for the ad plug-in's InterstitialAd and the ad network's full-screen ad behind it: only the
// members GameController calls. InterstitialAd hands each call on to an InterstitialClient.
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public class InterstitialAd
    {
        private IGoogleMobileAdsInterstitialClient client = new InterstitialClient();

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowInterstitial();
        }
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;

    /// <summary>
    /// The full-screen ad in place of the ad network's: no network here, so a load always succeeds.
    /// Showing it logs that it was shown, and a shown ad is used up.
    /// </summary>
    public class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded)
                return;
            Debug.Log("full-screen ad shown (" + adUnitId + ")");
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
