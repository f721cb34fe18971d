namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents positions that a banner ad can display.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Screen positions where a banner ad can be anchored.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
