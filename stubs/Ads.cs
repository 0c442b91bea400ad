// Stand-in for the ad SDKs (Unity Ads: UnityEngine.Advertisements; Vungle; Google AdMob:
// GoogleMobileAds.Api). Not rebuilt: they print what would show. Each has a static switch, set only by
// tests, meaning "no ad to show". An ad plays while the game goes on: its result comes a frame later.
using System;
using UnityEngine;

/// <summary>An ad on screen: it reports its result in the next frame's Update, once it has closed.</summary>
internal class AdPlayback : MonoBehaviour
{
    Action finished;

    internal static void Later(Action finished)
    {
        GameObject go = new GameObject("AdPlayback");
        DontDestroyOnLoad(go);
        go.AddComponent<AdPlayback>().finished = finished;
    }

    void Update()
    {
        Destroy(gameObject);
        finished();
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Not Unity Ads API: tests set it for "no ad available".</summary>
        public static bool noFill;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static bool IsReady() { return isInitialized && !noFill; }

        /// <summary>Prints the ad and, once it has closed, reports it watched to the end (Failed when not ready).</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            bool ready = IsReady();
            if (ready) Console.WriteLine("[Unity Ads] showing video ad (placement " + (placementId ?? "default") + ")");
            if (options != null && options.resultCallback != null) AdPlayback.Later(delegate { options.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed); });
        }

        /// <summary>Not Unity Ads API: uninitialized, ads available.</summary>
        public static void Reset() { isInitialized = noFill = false; }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        /// <summary>Not AdMob API: tests set it so that LoadAd loads nothing.</summary>
        public static bool noFill;

        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = !noFill; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("[AdMob] interstitial shown (" + adUnitId + ")");
            loaded = false;
        }
    }
}

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
}

public static class Vungle
{
    /// <summary>Not Vungle API: tests set it for "no ad available".</summary>
    public static bool noFill;
    static bool initialized;
    /// <summary>Not Vungle API: whether onPause was the last of onPause / onResume.</summary>
    public static bool paused { get; private set; }

    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string appId, string iosAppId, string winAppId) { initialized = true; }

    public static bool isAdvertAvailable() { return initialized && !noFill; }

    /// <summary>Prints the ad and, once it has closed, reports a completed view.</summary>
    public static void playAd(bool incentivized, string user, int orientation)
    {
        if (!isAdvertAvailable()) return;
        Console.WriteLine("[Vungle] showing " + (incentivized ? "incentivized " : "") + "video ad");
        AdPlayback.Later(delegate { if (onAdFinishedEvent != null) onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true }); });
    }

    public static void onPause() { paused = true; Console.WriteLine("[Vungle] paused"); }

    public static void onResume() { paused = false; Console.WriteLine("[Vungle] resumed"); }

    /// <summary>Not Vungle API: uninitialized, ads available, not paused, no listeners.</summary>
    public static void Reset() { initialized = noFill = paused = false; onAdFinishedEvent = null; }
}
