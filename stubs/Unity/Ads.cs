// Stand-in for the ad SDKs that the game's own wrappers call: Unity Ads (UnityEngine.Advertisements,
// the rewarded video of UnityAds_Manager) and Google Mobile Ads (GoogleMobileAds.Api, the full-screen
// ad of AdMob_Manager). No ad network is behind it: an ad is ready whenever none is playing, plays to
// its end (AdPlayer.Length seconds of the phone's time, whatever the game's speed) and is then
// reported watched (Finished) or closed.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) { return !AdPlayer.isPlaying; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            AdPlayer.Play(() => showOptions.resultCallback(ShowResult.Finished));
        }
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
        bool m_Loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { m_Loaded = true; }

        public bool IsLoaded() { return m_Loaded; }

        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            AdPlayer.Play(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
        }
    }
}

namespace UnityEngine
{
    /// <summary>The ad on the screen: it plays for Length seconds of game time, then reports its end.</summary>
    internal class AdPlayer : MonoBehaviour
    {
        public const float Length = 30f;
        float m_Left;
        Action m_End;

        internal static bool isPlaying { get { return Object.FindObjectOfType<AdPlayer>() != null; } }

        internal static void Play(Action end)
        {
            var go = new GameObject("Ad");
            DontDestroyOnLoad(go);
            AdPlayer ad = go.AddComponent<AdPlayer>();
            ad.m_Left = Length;
            ad.m_End = end;
        }

        void Update()
        {
            m_Left -= Time.unscaledDeltaTime;
            if (m_Left > 0f) return;
            Destroy(gameObject);
            enabled = false;
            m_End();
        }
    }
}
