/*
 * Stands in for the ad SDK wrappers (Admob, Unity Ads, Vungle, the more-games popup) and the
 * monetization namespace CUTHEROES.MONETIZE. Nothing is shown: interstitials are printed, and a
 * rewarded video plays at once and reports the reward earned through
 * AdsManager.VideoRewardSuccess(), as the SDK's callback would.
 */
using System;
using UnityEngine;

namespace CUTHEROES.MONETIZE { }

/// <summary>Runs an SDK's callback into the game: as on the phone, an exception in it is printed
/// and does not reach the code that asked the SDK.</summary>
internal static class SdkCallback
{
    internal static void Run(Action callback)
    {
        try { callback(); }
        catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim()); }
    }

    /// <summary>Raises an SDK event to the listeners whose objects still exist.</summary>
    internal static void Raise(Action<bool> listeners, bool value)
    {
        if (listeners == null) return;
        foreach (Action<bool> l in listeners.GetInvocationList())
            if (!(l.Target is UnityEngine.Object o) || o) Run(() => l(value));
    }
}

public class AdmobHandler : MonoBehaviour
{
    public static AdmobHandler Instance;
    public static event Action<bool> VideoAdLoadStatusEvent;

    void Awake() { Instance = this; }

    public void RequestInterstitial() { Debug.Log("[Ads] interstitial requested"); }

    public bool ShowIntersitial()
    {
        Debug.Log("[Ads] interstitial shown");
        return true;
    }

    /// <summary>Loads a rewarded video, which then plays at once.</summary>
    public void RequestRewardBasedVideo()
    {
        Debug.Log("[Ads] Admob rewarded video loaded");
        SdkCallback.Raise(VideoAdLoadStatusEvent, true);
        Debug.Log("[Ads] Admob rewarded video watched");
        SdkCallback.Run(() => AdsManager.Instance.VideoRewardSuccess());
    }
}

public class UnityVideoHandler : MonoBehaviour
{
    public static UnityVideoHandler Instance;

    void Awake() { Instance = this; }

    public void ShowRewardedAd()
    {
        Debug.Log("[Ads] Unity rewarded video watched");
        SdkCallback.Run(() => AdsManager.Instance.VideoRewardSuccess());
    }

    public void ShowSkippableAd() { Debug.Log("[Ads] Unity skippable video shown"); }
}

public class VungleAdsHandler : MonoBehaviour
{
    public static VungleAdsHandler Instance;

    void Awake() { Instance = this; }

    public void ShowRewardAd()
    {
        Debug.Log("[Ads] Vungle rewarded video watched");
        SdkCallback.Run(() => AdsManager.Instance.VideoRewardSuccess());
    }
}

public class MoreGamesPopupHandler : MonoBehaviour
{
    public static MoreGamesPopupHandler Instance;
    public static bool isInstallingMoreGames;
    public GameObject MoreGameButton;

    void Awake() { Instance = this; }
}
