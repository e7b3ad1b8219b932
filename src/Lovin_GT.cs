/*
 * Initializes the ad SDK with the static sdkKey in Start, registers this object as the listener,
 * preloads an interstitial and a rewarded video, and keeps the object across scenes.
 * onAppLovinEventReceived reacts to event strings only while the network is reachable. It pays out
 * rewards through InAppsData, mutes audio while ads show and restores it afterwards, and retries
 * failed loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Lovin_GT : MonoBehaviour
{
    public static string sdkKey;
    //Call Back Variables Start
    public static bool rewardedAd;
    public static bool simpleAd;
    //Call Back Variables End

    Scene activeScene;
    int menuSceneIndex = 1;

    /// <summary>
    /// Caps rewarded-video reloads after LOADFAILED at 100; the count resets whenever an event
    /// arrives while the scene at menuSceneIndex is active.
    /// </summary>
    int count = 0;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        AppLovin.SetSdkKey(sdkKey);
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
        AppLovin.SetUnityAdListener(this.gameObject.name);
        AppLovin.PreloadInterstitial();
    }

    // Callback receiver for events
    private void onAppLovinEventReceived(string ev)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            activeScene = SceneManager.GetActiveScene();

            if (activeScene.buildIndex == menuSceneIndex)
            {
                count = 0;
            }
            //Rewarded Video
            if (ev.Contains("REWARDAPPROVEDINFO"))
            {
                PlayerPrefs.SetString("a", "rewarded ad is called");
                // Reward events carry '|'-separated fields; the payout itself comes from
                // RewardedAdWatched, and then the next rewarded video is requested.
                string[] s = ev.Split('|');
                double reward = double.Parse(s[1]);
                AudioListener.volume = 1;
                string amountGiven = s[2];

                InAppsData.RewardedAdWatched();
                AppLovin.LoadRewardedInterstitial();

            }
            //Appear
            if (ev.Equals("DISPLAYEDINTER") || ev.Equals("VIDEOBEGAN"))
            {
                AppLovin.PreloadInterstitial();
                AppController_GT.adShowing = false;
                AudioListener.volume = 0;
            }
            //Disappear
            if (ev.Equals("HIDDENINTER") || ev.Equals("VIDEOSTOPPED"))
            {
                AppController_GT.adShowing = true;
                AudioListener.volume = 1;


            }
            if (ev.Equals("LOADEDINTER"))
            {
            }
            //Load Fail
            if (ev.Equals("LOADFAILED"))
            {
                if(count<100)
                {
                    count++;
                    AppLovin.LoadRewardedInterstitial();
                }
            }
        }
    }
}
