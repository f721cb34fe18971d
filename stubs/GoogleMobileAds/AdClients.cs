// Stand-in for the AdMob platform side (not the AdMob SDK): no ad is fetched or drawn,
// each client prints what it does.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class BannerClient : IGoogleMobileAdsBannerClient
    {
        private string banner;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            banner = "banner " + adSize.Width + "x" + adSize.Height + " at " + position;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void ShowBannerView()
        {
            Console.WriteLine(banner + " shown");
        }

        public void HideBannerView()
        {
            Console.WriteLine(banner + " hidden");
        }

        public void DestroyBannerView()
        {
            Console.WriteLine(banner + " destroyed");
        }
    }

    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private bool loaded;

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // Loading here fetches nothing and succeeds at once, unlike the Google Mobile Ads SDK,
            // which loads over the network and can fail.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("interstitial shown");
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Console.WriteLine("interstitial destroyed");
        }
    }
}
