namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A request for an ad, made with AdRequest.Builder.
    /// </summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
