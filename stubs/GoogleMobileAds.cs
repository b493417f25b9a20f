// A plain stand-in for the AdMob SDK (GoogleMobileAds.Api), not the SDK itself: only what
// GoogleAdsManager uses. It serves test ads with no network and no failures: a load always succeeds,
// and a full-screen ad is seen and closed by the viewer as soon as it shows.
using System;

namespace GoogleMobileAds.Api {

    public class AdRequest {
        public class Builder {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        /// <summary>
        /// The size is ignored here; the real AdSize keeps its width and height.
        /// </summary>
        public AdSize(int width, int height) { }
    }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message;
    }

    public class Reward : EventArgs {
        public string Type;
        public double Amount;
    }

    public class AdView {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected string adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request) {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show() {
            Console.WriteLine("[admob] " + GetType().Name + " " + adUnitId);
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : AdView {
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void Destroy() { Console.WriteLine("[admob] interstitial destroyed " + adUnitId); }
    }

    public class NativeExpressAdView : AdView {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
    }

    public class BannerView : AdView {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public new void Show() { Console.WriteLine("[admob] banner shown " + adUnitId); }
        public void Hide() { Console.WriteLine("[admob] banner hidden " + adUnitId); }
        public void Destroy() { Console.WriteLine("[admob] banner destroyed " + adUnitId); }
    }

    public class RewardBasedVideoAd : AdView {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        /// <summary>
        /// This stub never raises OnAdRewarded; the real SDK raises it when the viewer earns the
        /// reward.
        /// </summary>
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }
    }
}
