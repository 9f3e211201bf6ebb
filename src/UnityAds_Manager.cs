using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads (Unity Ads): the ad popup asks whether one is ready and shows it; an ad that is
/// watched to its end pays the popup's reward (ADPopup.GiveRewardAD).
/// </summary>
public class UnityAds_Manager : Singleton<UnityAds_Manager>
{
    // The placement of the videos that cannot be skipped.
    const string m_Placement = "rewardedVideo";

    public bool IsUnityAdsReady()
    {
        return Advertisement.IsReady(m_Placement);
    }

    public static void NotSkip_Ad_Show()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(m_Placement, options);
    }

    static void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Singleton<PopupManager>.Instance.pop_AD.GiveRewardAD();
        }
    }
}
