// Stand-in for the ad plug-in's BannerView and the ad network's banner behind it: only the members
// GameController calls. BannerView hands each call on to a BannerClient.
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public class BannerView
    {
        private IGoogleMobileAdsBannerClient client = new BannerClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }
    }
}

namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    /// <summary>
    /// The banner in place of the ad network's: no network here, so a load always succeeds. As the
    /// network's banner does, it is on screen once loaded, until it is hidden.
    /// </summary>
    public class BannerClient : IGoogleMobileAdsBannerClient
    {
        // Every banner made, so that the start can print those on screen.
        public static readonly List<BannerClient> views = new List<BannerClient>();

        private AdSize adSize;
        private AdPosition position;
        private bool loaded, hidden;

        public bool OnScreen
        {
            get { return loaded && !hidden; }
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adSize = adSize;
            this.position = position;
            views.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void ShowBannerView()
        {
            hidden = false;
        }

        public void HideBannerView()
        {
            hidden = true;
        }

        public void DestroyBannerView()
        {
            views.Remove(this);
        }

        public override string ToString()
        {
            return "banner ad " + adSize.Width + "x" + adSize.Height + " at " + position;
        }
    }
}
