// Stand-in for the Google Mobile Ads plugin, an ad service that can't be had here: no ad server. A load is answered
// on the next frame: an empty ad unit id fails, any other fills. A shown video gives one fixed reward, 10 "coins".
// In a Unity project the real plugin takes its place.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        internal static readonly List<Action> answers = new List<Action>();
        static GameObject answering;

        /// <summary>
        /// The app id is ignored here, while the real plugin starts the SDK with it; this stub only
        /// creates the object whose Update answers the queued loads.
        /// </summary>
        public static void Initialize(string appId) { if (answering == null) (answering = new GameObject()).AddComponent<Answers>(); }

        class Answers : MonoBehaviour
        {
            void Update()
            {
                var due = answers.ToArray();
                answers.Clear();
                foreach (var answer in due) answer();
            }
        }
    }

    public class AdRequest { public class Builder { public AdRequest Build() { return new AdRequest(); } } }

    public class AdSize { public static readonly AdSize Banner = new AdSize(); }
    public enum AdPosition { Bottom }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class Reward : EventArgs { public double Amount; public string Type; }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) { MobileAds.answers.Add(() => { if (adUnitId != "") OnAdLoaded?.Invoke(this, EventArgs.Empty); }); }
        public void Show() { Console.WriteLine("Banner " + adUnitId + " shown at " + position); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded, destroyed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { MobileAds.answers.Add(() => loaded = adUnitId != "" && !destroyed); }
        public bool IsLoaded() { return loaded; }
        public void Destroy() { destroyed = true; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial " + adUnitId + " shown");
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        // Raised when a viewer clicks through the ad, which the stand-in never does.
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            MobileAds.answers.Add(() =>
            {
                if (adUnitId == "") OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
                else
                {
                    loaded = true;
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// This stub raises opening, started, rewarded and closed all at once inside this call,
        /// while the real plugin raises them later, as the ad plays and the viewer closes it.
        /// </summary>
        public void Show()
        {
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Amount = 10, Type = "coins" });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
