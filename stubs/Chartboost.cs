// Stand-in for the Chartboost SDK, written from AdsManager's calls. It serves no ads: it prints what it shows.
using System;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void setAutoCacheAds(bool autoCacheAds) => Console.WriteLine("[chartboost] auto-caching " + (autoCacheAds ? "on" : "off"));

        public static void showInterstitial(CBLocation location) => Console.WriteLine("[chartboost] interstitial shown at " + location);

        public static void showRewardedVideo(CBLocation location) => Console.WriteLine("[chartboost] rewarded video shown at " + location);
    }
}
