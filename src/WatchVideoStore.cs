/*
 * Runs a video-reward store with four video tiers plus four coin packs. Each tier keeps a watch
 * count in Data.Instance; a WatchNSuccess call adds one and, when the count reaches that tier's
 * numberOfvideo, pays reward coins and starts the count over. BtnClick routes UI buttons by name
 * string, opening and closing the store and requesting ads. InAppBuutonClick forwards coin-pack
 * purchases to the MyIAPManager_GT object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideoStore : MonoBehaviour
{
    /// <summary>
    /// Videos needed per tier, indexed 0 to 3 alongside watchvideoCount and TotalWatchVideoText.
    /// </summary>
    public int[] numberOfvideo;
    /// <summary>
    /// Entries 0 to 3 are the coin payouts of the video tiers; entries 4 to 7 are the coin amounts
    /// passed with the in-app packs.
    /// </summary>
    public int[] reward;
    public Text[] watchvideoCount;
    public Text[] TotalWatchVideoText;
    public Text[] rewardText;
    public Text money;
    public GameObject videoStore;
    public GameObject mainPannel;
    SoundManger soundmanager;
    MyIAPManager_GT inAppScript;
    public GameObject erroPanel;
    public GameObject gunStore;
    public static WatchVideoStore Instance;


    void Awake()
    {
        // Assigned on every Awake, so a later instance replaces an earlier one.
        Instance = this;
    }

    void Start()
    {
        soundmanager = FindObjectOfType<SoundManger>();
        watchvideoCount[0].text = Data.Instance.GetWatchVideo1() + "";
        watchvideoCount[1].text = Data.Instance.GetWatchVideo2() + "";
        watchvideoCount[2].text = Data.Instance.GetWatchVideo3() + "";
        watchvideoCount[3].text = Data.Instance.GetWatchVideo4() + "";
        money.text = Data.Instance.GetCoins() + "";

        TotalWatchVideoText[0].text = numberOfvideo[0] + "";
        TotalWatchVideoText[1].text = numberOfvideo[1] + "";
        TotalWatchVideoText[2].text = numberOfvideo[2] + "";
        TotalWatchVideoText[3].text = numberOfvideo[3] + "";
        // rewardText needs at least as many entries as reward; isGunStor ends cleared as long as
        // reward is not empty.
        for (int i = 0; i <= reward.Length - 1; i++)
        {
            rewardText[i].text = "$" + reward[i] + "";
            GlobalConstant.isGunStor = false;
        }
        // Looks up the IAP manager by object name, so a scene object called MyIAPManager must
        // exist for purchases.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager_GT>();
    }

    void OnEnable()
    {
        // Refreshes the coin label whenever the store is shown again.
        money.text = Data.Instance.GetCoins() + "";
    }

    public void Watch1Success()
    {
        int watch = Data.Instance.GetWatchVideo1();
        watch++;
        Data.Instance.SetWatchVideo1(watch);
        // Pays only when the incremented count equals the target exactly; e.g. with
        // numberOfvideo[0] = 3 and a stored count of 2, the count becomes 3, reward[0] coins are
        // added and the count returns to 0.
        if (Data.Instance.GetWatchVideo1() == numberOfvideo[0])
        {
            int totalCoins = Data.Instance.GetCoins();
            totalCoins = totalCoins + reward[0];
            Data.Instance.SetCoins(totalCoins);
            Data.Instance.SetWatchVideo1(0);
        }
        watchvideoCount[0].text = Data.Instance.GetWatchVideo1() + "";
        money.text = Data.Instance.GetCoins() + "";
        // Both this store's label and the main game UI label show the new balance.
        GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
    }
    
    /// <summary>
    /// Same flow as Watch1Success for tier index 1; Watch3Success and Watch4Success repeat it for
    /// indexes 2 and 3.
    /// </summary>
    public void Watch2Success()
    {
        print(InAppsData.isWatched + "Iswatch");
        int watch = Data.Instance.GetWatchVideo2();
        watch++;
        Data.Instance.SetWatchVideo2(watch);
        if (Data.Instance.GetWatchVideo2() == numberOfvideo[1])
        {
            int totalCoins = Data.Instance.GetCoins();
            totalCoins = totalCoins + reward[1];
            Data.Instance.SetCoins(totalCoins);
            Data.Instance.SetWatchVideo2(0);
        }
        watchvideoCount[1].text = Data.Instance.GetWatchVideo2() + "";
        money.text = Data.Instance.GetCoins() + "";
        GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
    }

    public void Watch3Success()
    {
        int watch = Data.Instance.GetWatchVideo3();
        watch++;
        Data.Instance.SetWatchVideo3(watch);
        if (Data.Instance.GetWatchVideo3() == numberOfvideo[2])
        {
            int totalCoins = Data.Instance.GetCoins();
            totalCoins = totalCoins + reward[2];
            Data.Instance.SetCoins(totalCoins);
            Data.Instance.SetWatchVideo3(0);
        }
        watchvideoCount[2].text = Data.Instance.GetWatchVideo3() + "";
        money.text = Data.Instance.GetCoins() + "";
        GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
    }
    
    public void Watch4Success()
    {
        print(InAppsData.isWatched + "Iswatch");
        int watch = Data.Instance.GetWatchVideo4();
        watch++;
        Data.Instance.SetWatchVideo4(watch);
        if (Data.Instance.GetWatchVideo4() == numberOfvideo[3])
        {
            int totalCoins = Data.Instance.GetCoins();
            totalCoins = totalCoins + reward[3];
            Data.Instance.SetCoins(totalCoins);
            Data.Instance.SetWatchVideo4(0);
        }
        watchvideoCount[3].text = Data.Instance.GetWatchVideo4() + "";
        money.text = Data.Instance.GetCoins() + "";
        GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
    }
    
    public void BtnClick(string name)
    {
        Debug.Log("WatchVideoStore.BtnClick:::::::::::" + name);
        switch (name)
        {
            case "watc1":
                // Without network the error panel opens instead of an ad; the click sound plays
                // either way.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    // isStoreWatch false makes a finished ad go to InAppsData.RewardedAdWatched;
                    // watchVideo records which tier, 1 to 4, asked for it.
                    GlobalConstant.isStoreWatch = false;
                    ShowRewardedAd();
                    GlobalConstant.watchVideo = 1;
                }
                soundmanager.BtnClickSound();
                break;
            
            case "watc2":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    GlobalConstant.isStoreWatch = false;
                    ShowRewardedAd();
                    GlobalConstant.watchVideo = 2;
                }
                soundmanager.BtnClickSound();
                break;

            case "watc3":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    GlobalConstant.watchVideo = 3;
                    GlobalConstant.isStoreWatch = false;
                    ShowRewardedAd();
                }
                soundmanager.BtnClickSound();
                break;
            
            case "watc4":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    GlobalConstant.watchVideo = 4;
                    GlobalConstant.isStoreWatch = false;
                    ShowRewardedAd();
                }
                soundmanager.BtnClickSound();
                break;
            
            case "BtnWatchVideoPannel":
                money.text = Data.Instance.GetCoins() + "";
                // Opening from the main panel freezes game time with timeScale 0 and raises
                // isPause until cancel.
                Time.timeScale = 0;
                GlobalConstant.isPause = true;
                videoStore.SetActive(true);
                mainPannel.SetActive(false);
                soundmanager.BtnClickSound();
                break;
            
            case "btnCancel":
                // When opened from the gun store (Store.WatchVideo sets isGunStor), cancel returns
                // there and leaves timeScale and isPause untouched; otherwise it unpauses and
                // restores the main panel.
                if (GlobalConstant.isGunStor)
                {
                    GlobalConstant.isGunStor = false;
                    videoStore.SetActive(false);
                    gunStore.SetActive(true);
                }
                else
                {
                    GlobalConstant.isPause = false;
                    Time.timeScale = 1;
                    videoStore.SetActive(false);
                    mainPannel.SetActive(true);
                }
                soundmanager.BtnClickSound();
                break;
            
            case "btnErrorOk":
                erroPanel.SetActive(false);
                soundmanager.BtnClickSound();
                break;
        }
    }
    
    public void InAppBuutonClick(int id)
    {
        soundmanager.BtnClickSound();
        // Ids 0 to 3 select packs whose coin amounts are reward[4] to reward[7]; any other id only
        // plays the sound.
        switch (id)
        {
            case 0:
                InApp(id, reward[4]);
                break;
            
            case 1:
                InApp(id, reward[5]);
                break;
            
            case 2:
                InApp(id, reward[6]);
                break;
            
            case 3:
                InApp(id, reward[7]);
                break;
        }
    }
    
    public void InApp(int id, int coins)
    {
        // The product identifier comes from the static purchaseIDController table at the same id,
        // and the coin amount travels with the request.
        inAppScript.BuyProductID(MyIAPManager_GT.purchaseIDController[id].purchaseID, coins);
    }
    
    public void ShowRewardedAd()
    {
        // Same fallback order as VideoAdsController: Unity Ads first, AppLovin second, and only
        // the Unity Ads path calls HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }
    
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            // Only a finished view rewards; failed and skipped results do nothing.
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
