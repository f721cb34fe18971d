namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// A full-screen ad; it is shown only once the platform client has loaded it.
    /// </summary>
    public class InterstitialAd
    {
        private IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = new InterstitialClient();
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            if (client.IsLoaded())
            {
                client.ShowInterstitial();
            }
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }
    }
}
