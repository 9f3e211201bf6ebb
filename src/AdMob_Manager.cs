using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// The full-screen ad (AdMob) shown between sales: one ad is loaded ahead, shown on request, and the
/// next one is loaded when it closes.
/// </summary>
public class AdMob_Manager : Singleton<AdMob_Manager>
{
    const string m_AdUnitID = "YOUR_ADMOB_INTERSTITIAL_ID";

    InterstitialAd m_Interstitial;

    void Awake()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        m_Interstitial = new InterstitialAd(m_AdUnitID);
        m_Interstitial.OnAdClosed += HandleAdClosed;
        m_Interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void HandleAdClosed(object sender, EventArgs args)
    {
        RequestInterstitial();
    }

    public static void AdMob_FullAd_Show()
    {
        if (Instance.m_Interstitial.IsLoaded())
        {
            Instance.m_Interstitial.Show();
        }
    }
}
