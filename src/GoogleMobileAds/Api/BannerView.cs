namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// A banner ad; the platform client creates it here, before it is loaded or shown.
    /// </summary>
    public class BannerView
    {
        private IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new BannerClient();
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

        public void Destroy()
        {
            client.DestroyBannerView();
        }
    }
}
