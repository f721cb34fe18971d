/*
 * Banner client contract: a view made from ad unit id, size and position is loaded, shown, hidden
 * or destroyed.
 */
namespace GoogleMobileAds.Common
{
using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
