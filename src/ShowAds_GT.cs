/*
 * Public wrappers cover several ad SDKs: AdMob banners and interstitials, AppLovin interstitials,
 * banners and rewarded video, and Unity Ads plain and rewarded video. The simple and rewarded
 * GameObjects are hidden before most show attempts and shown again only by their Enable methods or
 * when a Unity ad is ready. A finished Unity rewarded video is paid through
 * InAppsData.RewardedAdWatched, which reads GlobalConstant.watchVideo to pick the reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds_GT : MonoBehaviour
{
    public GameObject simple;
    public GameObject rewarded;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChartBoostMMEnd()
    {
        
    }
    public void ChartBoostGLEnd()
    {
        
    }
    
    //----------------------------Static Interstitial
    public void ChartBoostStatic()
    {

    }
    //---------------------------Gameplay oriented
    public void ChartBoost()
    {
        Debug.Log("ChartBoost MainMenuStart");
    }

    public void AdMobBanner()
    {
        AdMob_GT.RequestBanner();
    }

    public void AdMobInterstitial()
    {
        // Shows only when AdMob reports an interstitial ready, so a call made before loading does
        // nothing.
        if (AdMob_GT.IsInterstitialReady())
        {
            AdMob_GT.ShowInterstitial();
        }
    }
    public void HideAdMobBanner()
    {
        AdMob_GT.HideBanner();
    }

    public void DestroyAdMobBanner()
    {
        AdMob_GT.DestroyBanner();
    }
    public void ShowAppLovin()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }

    public void ShowVungle()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);
    }

    public void ShowAppLovinRewarded()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);

        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }

    public void ShowAppLovinBanner()
    {
        AppLovin.ShowAd(-10000, -50000);
    }

    public void HideAppLovinBanner()
    {
        AppLovin.HideAd();
    }

    public void DestroyAppLovinBanner()
    {
    }

    public void ShowUnity()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);

        // With no ad ready both objects stay hidden; otherwise simple is shown while the default
        // ad plays.
        if (Advertisement.IsReady())
        {
            simple.SetActive(true);
            Advertisement.Show();
        }
    }
    
    public void VungleRewarded()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);
    }

    public void EnableRewarded()
    {
        rewarded.SetActive(true);
    }

    public void EnableSimple()
    {
        simple.SetActive(true);
    }

    public void ShowUnityRewardedAd()
    {
        rewarded.SetActive(false);
        simple.SetActive(false);

        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult receives the outcome, so only a finished video grants the reward.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void ShowRewardedAd()
    {
        // Unity Ads is tried first and AppLovin's rewarded video is the fallback; if neither is
        // ready, nothing happens. A reward from the AppLovin path arrives through its event
        // listener rather than through HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        // Skipped and failed results only log, so the reward goes only to Finished.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                InAppsData.RewardedAdWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

}
