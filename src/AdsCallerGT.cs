/*
 * Shows an interstitial when its object is enabled, choosing the behaviour from adLocation.
 * OnEnable shows a loading panel for returning players, then after 0.3 seconds checks reachability
 * and pings; a good ping runs AdsCall, which checks the RemoveAds and AdsShow preferences and the
 * shared ad counter. AdSequence maps count to one of the priority slots in AdsIds_GT, AdCallMnager
 * maps the slot's value to a network, and each network method either shows an ad and resets count,
 * or advances count and calls AdSequence again.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsCallerGT : MonoBehaviour {
public GameObject AdLoadingPannel;
public enum AdLocation {
    MainMenu,
    Selection,
    Pause,
    GameEnd
    }
public AdLocation adLocation;
/// <summary>
/// Current slot in the priority list; reset to 0 on enable and after a show, and it never passes 4.
/// </summary>
int count;
bool isMainMenuEnd;
bool isMainMenuStart;
bool isGameLoopEnd;
bool isStatic;
/// <summary>
/// Static, so it is shared by every instance for the whole session: the first main-menu call only
/// sets it, and later calls also run ShowMainMenuAd.
/// </summary>
static bool isFirstTime;
/// <summary>
/// The loading panel is created only when AdsShow is positive. It is destroyed on errors, failed
/// pings and after the Selection, Pause and GameEnd branches.
/// </summary>
private GameObject AdloadP;

public void ChartBoostInterstitalMainMenuEnd()
    {
    }
public void ChartBoostInterstitalMainMenuStart()
    {
    }
public void ChartBoostInterstitalGameLoopEnd()
    {
    }
public void ChartBoostInterstitalStatic()
    {
    }
public void AdmobInterstitail()
    {
        try
        {
            // A ready ad is shown and the slot resets; otherwise the chain moves to the next slot
            // while count is below 4.
            if (AdMob_GT.IsInterstitialReady())
            {
                AdMob_GT.ShowInterstitial();
                count = 0;
            }
            else if (count < 4)
            {
                count++;
                AdSequence();
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogError(ex.Message);
        }
    }
public void UnityInterstitail()
    {
        try
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                count = 0;
            }
            else if (count < 4)
            {
                count++;
                AdSequence();
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogError(ex.Message);
        }
    }
public void ApplovinInterstial()
    {
        try
        {
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                count = 0;
            }
            else
            {
                // Preloading lets a later call find an AppLovin ad ready, but this call still
                // moves on to the next slot.
                AppLovin.PreloadInterstitial();
                if (count < 4)
                {
                    count++;
                    AdSequence();
                }
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogError(ex.Message);
        }
    }
public void AdSequence ()
    {
        try
        {
            // With the default priorities 0, 1, 2, 3 and nothing ready, count runs 0, 1, 2, 3, 4
            // and the chain ends, because there is no case for 4.
            switch (count)
            {
                case 0:
                    AdCallMnager(AdsIds_GT.AdPriority0);
                    break;
                case 1:
                    AdCallMnager(AdsIds_GT.AdPriority1);
                    break;
                case 2:
                    AdCallMnager(AdsIds_GT.AdPriority2);
                    break;
                case 3:
                    AdCallMnager(AdsIds_GT.AdPriority3);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogError(ex.Message);
        }
    }
public void AdCallMnager(int adnum)
    {
        try
        {
            // adnum is a network number, not a slot: 0 Chartboost, 1 AdMob, 2 Unity Ads, 3
            // AppLovin. Any other remotely set value matches no case and ends the chain.
            switch (adnum)
            {
                case 0:
                    if (isMainMenuEnd)
                    {
                        ChartBoostInterstitalMainMenuEnd();
                    }
                    else if (isMainMenuStart)
                    {
                        ChartBoostInterstitalMainMenuStart();
                    }
                    else if (isGameLoopEnd)
                    {
                        ChartBoostInterstitalGameLoopEnd();
                    }
                    else if (isStatic)
                    {
                        ChartBoostInterstitalStatic();
                    }
                    // Chartboost is absent: pass to the next slot, as a network that is not ready does.
                    count++;
                    AdSequence();
                    break;
                case 1:
                    AdmobInterstitail();
                    break;
                case 2:
                    UnityInterstitail();
                    break;
                case 3:
                    ApplovinInterstial();
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogError(ex.Message);
        }
    }
/// <summary>
/// Callback from the connectivity check; a failed ping removes the loading panel and skips ads.
/// </summary>
private void InternetResponce(bool resp,Ping p)
    {
        if (resp)
        {
            AdsCall();
        }
        else
        {
            Destroy(AdloadP);
        }
    }
private void AdsCall()
    {
        switch (adLocation)
        {
            case AdsCallerGT.AdLocation.MainMenu:
                // The main menu needs ads not removed, AdsShow set by an earlier game end, and at
                // least one ad counted this session.
                if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && PlayerPrefs.GetInt("AdsShow", 0) > 0 && AdsIds_GT.adsCount > 0)
                {
						isMainMenuEnd = true;
						isMainMenuStart = false;
						isGameLoopEnd = false;
						isStatic = false;
						AdSequence();
						if (isFirstTime)
						{
							ShowMainMenuAd();
						}
						isFirstTime = true;
                     }
                 break;
            case AdsCallerGT.AdLocation.Selection:
                if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && PlayerPrefs.GetInt("AdsShow", 0) > 0)
                {
                    // Selection only increments the shared counter and calls ShowSelectionAd; no
                    // priority chain runs here.
                    AdsIds_GT.adsCount++;
                    ShowSelectionAd();
                }
                Destroy(AdloadP);
                break;
            case AdsCallerGT.AdLocation.Pause:
                if (PlayerPrefs.GetInt("RemoveAds", 0) == 0 && PlayerPrefs.GetInt("AdsShow", 0) > 0)
                {
						isMainMenuEnd = false;
						isMainMenuStart = false;
						isGameLoopEnd = false;
						isStatic = true;
						ShowPauseAd();
                }
                Destroy(AdloadP);
                // Sets timeScale to 0 whether or not an ad was shown.
                Time.timeScale = 0;
                break;
            case AdsCallerGT.AdLocation.GameEnd:
                if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
                {
                    // On the first game end of a fresh install both values are zero, so no ad is
                    // shown. AdsShow is then set to 1 and the counter is incremented, which
                    // enables ads at later game ends and on the main menu.
                    if (AdsIds_GT.adsCount >= 1 || PlayerPrefs.GetInt("AdsShow", 0) > 0)
                    {
                        isMainMenuEnd = false;
                        isMainMenuStart = false;
                        isGameLoopEnd = true;
                        isStatic = false;
                        AdSequence();
                    }
                    PlayerPrefs.SetInt("AdsShow", 1);             
                    AdsIds_GT.adsCount++;      
               }
                     Destroy(AdloadP);     
                     break;
        }

    }
private void WaitToAdLoad()
    {
        // With no reachability, AdsCall never runs and AdloadP is not destroyed here.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {         
                CheckInternetConnectivity_SMS._instance.CheckInternetConnection(InternetResponce);
        }
            
    }
private void OnEnable()
    {
        if (PlayerPrefs.GetInt("AdsShow", 0) > 0)
		   AdloadP = Instantiate(AdLoadingPannel);
		count = 0;
		
        Invoke("WaitToAdLoad", 0.3f);
    }
public void ShowMainMenuAd()
    {
    }
public void ShowSelectionAd()
    {
    }
public void ShowPauseAd()
    {
        try
        {
            // Pause uses a fixed order of Unity Ads, then AppLovin, then AdMob, and ignores the
            // remote priorities. When none is ready, the panel is removed by AdsCall after this
            // returns.
            if (Advertisement.IsReady())
            {
                Destroy(AdloadP);
                Advertisement.Show();
            }
            else if (AppLovin.HasPreloadedInterstitial())
            {
                Destroy(AdloadP);
                AppLovin.ShowInterstitial();
            }
            else
            {
                AppLovin.PreloadInterstitial();
                if (AdMob_GT.IsInterstitialReady())
                {
                    Destroy(AdloadP);
                    AdMob_GT.ShowInterstitial();
                }
                
            }
        }
        catch (System.Exception ex)
        {
            Destroy(AdloadP);
            Debug.LogException(ex);
        }
    }
public void ShowGameEndAd()
    {
    }
	


}
