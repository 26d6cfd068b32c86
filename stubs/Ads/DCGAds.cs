// Stand-in for the ad SDK (DCGAds, DCGInterstitialAds, DCGRewardsAds), which can't be had here.
// No ads are shown: each answer follows from the calls made. A load before InitializeSDK, or of an
// empty slot id, fails; any other load succeeds; showing a loaded slot uses it up and closes it.
using System.Collections.Generic;

public static class DCGAds
{
    internal static bool initialized;

    public static void InitializeSDK(string objectName, string appId, string appKey, string channel, string extra)
    {
        initialized = true;
    }

    /// <summary>Not part of the SDK: lets the host start from a fresh SDK.</summary>
    public static void Reset()
    {
        initialized = false;
        DCGInterstitialAds.Reset();
        DCGRewardsAds.Reset();
    }

    internal static bool Load(HashSet<string> loaded, string slotId, System.Action<string> onSuccess, System.Action<string, string> onError)
    {
        if (!initialized || string.IsNullOrEmpty(slotId))
        {
            onError?.Invoke(slotId, initialized ? "empty slot id" : "SDK not initialized");
            return false;
        }
        loaded.Add(slotId);
        onSuccess?.Invoke(slotId);
        return true;
    }
}

public static class DCGInterstitialAds
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static event System.Action<string> onLoadSuccessHandler;
    public static event System.Action<string, string> onLoadErrorHandler;
    public static event System.Action<string> onCloseHandler;
    public static event System.Action<string> onClickedHandler;

    public static void LoadAd(string objectName, string slotId)
    {
        DCGAds.Load(loaded, slotId, onLoadSuccessHandler, onLoadErrorHandler);
    }

    /// <summary>A slot that is not loaded shows nothing and reports nothing.</summary>
    public static void ShowAd(string objectName, string slotId)
    {
        if (!loaded.Remove(slotId)) return;
        UnityEngine.Debug.Log("[ad stand-in] interstitial " + slotId + " shown and closed");
        onCloseHandler?.Invoke(slotId);
    }

    internal static void Reset()
    {
        loaded.Clear();
        onLoadSuccessHandler = null;
        onLoadErrorHandler = null;
        onCloseHandler = null;
        onClickedHandler = null;
    }
}

public static class DCGRewardsAds
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    /// <summary>Not part of the SDK: when true the viewer skips the video, so the close grants no reward.</summary>
    public static bool skipVideo;

    public static event System.Action<string> onLoadSuccessHandler;
    public static event System.Action<string, string> onLoadErrorHandler;
    public static event System.Action<string> onShowHandler;
    public static event System.Action<string, bool> onCloseHandler;
    public static event System.Action<string, string> onShowErrorHandler;

    public static void LoadRewardAd(string objectName, string slotId)
    {
        DCGAds.Load(loaded, slotId, onLoadSuccessHandler, onLoadErrorHandler);
    }

    public static void PlayRewardAd(string objectName, string slotId)
    {
        if (!loaded.Remove(slotId))
        {
            onShowErrorHandler?.Invoke(slotId, "ad not loaded");
            return;
        }
        UnityEngine.Debug.Log("[ad stand-in] reward video " + slotId + (skipVideo ? " skipped" : " watched to the end"));
        onShowHandler?.Invoke(slotId);
        onCloseHandler?.Invoke(slotId, !skipVideo);
    }

    internal static void Reset()
    {
        loaded.Clear();
        skipVideo = false;
        onLoadSuccessHandler = null;
        onLoadErrorHandler = null;
        onShowHandler = null;
        onCloseHandler = null;
        onShowErrorHandler = null;
    }
}
