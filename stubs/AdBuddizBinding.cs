// Stand-in for the AdBuddiz binding (not the AdBuddiz SDK): an ad is ready once cached,
// and showing it prints a line.
using System;

public static class AdBuddizBinding
{
    private static bool cached;

    public static void SetAndroidPublisherKey(string publisherKey)
    {
    }

    public static void CacheAds()
    {
        cached = true;
    }

    public static bool IsReadyToShowAd()
    {
        return cached;
    }

    public static void ShowAd()
    {
        Console.WriteLine("AdBuddiz ad shown");
    }
}
