// Stand-in for the Google Mobile Ads (AdMob) plug-in, written from AdsManager's calls. It serves no ads: it
// prints what it does. LoadAd raises OnAdLoaded, or OnAdFailedToLoad when the ad unit id is empty; an
// interstitial stays loaded until it is shown; a destroyed ad does nothing more.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("[admob] initialised with " + appId);
    }

    public enum Gender { Male }

    public enum AdPosition { TopLeft, TopRight, BottomRight }

    public class AdSize
    {
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        readonly int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }

        public override string ToString() => width + "x" + height;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// These builder methods ignore their arguments, and Build returns a request that
            /// carries nothing; the real builder records each setting in the request.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

#pragma warning disable CS0067 // nobody opens, closes or clicks a stand-in's ad
    /// <summary>What banners and interstitials share.</summary>
    public abstract class Ad
    {
        readonly string adUnitId, kind;
        protected bool loaded;
        bool destroyed;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        protected Ad(string adUnitId, string kind) { this.adUnitId = adUnitId; this.kind = kind; }

        protected void Say(string what)
        {
            if (!destroyed)
                Console.WriteLine("[admob] " + kind + " " + what);
        }

        /// <summary>
        /// Loading here ends at once and raises its event before LoadAd returns; the real plug-in
        /// loads over the network and raises the event later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                Say("failed to load");
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
                return;
            }
            Say("loaded: " + adUnitId);
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Say("destroyed");
            destroyed = true;
            loaded = false;
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, "banner " + adSize + " " + position) { }

        public void Show() => Say("shown");

        public void Hide() => Say("hidden");
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId, "interstitial") { }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
                Say("shown");
            loaded = false;
        }
    }

    public class RewardBasedVideoAd { }
}
