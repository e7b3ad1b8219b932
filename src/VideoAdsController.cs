/*
 * Shows a rewarded video, trying the Unity Ads rewardedVideo placement first and an AppLovin
 * rewarded interstitial second; when neither is ready nothing happens. Only the Unity Ads path
 * reports back, and a finished view grants the store or the in-game reward depending on
 * GlobalConstant.isStoreWatch.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public static class VideoAdsController
{
    public static void ShowRewardedAd()
    {
        if( Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        
    }
    
    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Finished:
                if (GlobalConstant.isStoreWatch == true)
                {
                    InAppsData.StoreRewardedAdWathced();
                }
                else
                {
                    InAppsData.RewardedAdWatched();
                }
                break;
            case ShowResult.Skipped:
                break;
        }
    }

}
