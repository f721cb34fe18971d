namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The size of a banner ad, in pixels.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public readonly int Width;
        public readonly int Height;

        private AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
