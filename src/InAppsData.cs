/*
 * Static handlers apply store purchases and rewarded-ad rewards: they add coins and refresh
 * whichever money labels exist, save a remove-ads flag, unlock players and packs, and route a
 * finished rewarded video by GlobalConstant.watchVideo. The only instance method keeps the object
 * across scene loads, and the static methods rely on Data.Instance and the other singletons.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InAppsData : MonoBehaviour
{
    public static bool isWatched;
    // Use this for initialization

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Adds to the stored coin total, then rewrites each money label whose singleton is present;
    /// for example, 100 coins on a balance of 250 stores and shows 350.
    /// </summary>
    public static void CoinsAddition(int coins)
    {
        GlobalConstant.InAPP = true;
        Data.Instance.SetCoins((coins + Data.Instance.GetCoins()));
        if (ObjectSelection.Instance != null)
        {
            ObjectSelection.Instance.moneyText.text = (Data.Instance.GetCoins()) + "";
        }
        if (GameUI.Instance != null)
        {
            GameUI.Instance.panels.money.text = (Data.Instance.GetCoins()) + "";

        }
        if (WatchVideoStore.Instance != null)
        {
            WatchVideoStore.Instance.money.text = (Data.Instance.GetCoins()) + "";
        }

        Debug.Log(coins + " Coins Added");
    }

    public static void GoldAddition(int coinsAds)
    {
    }



    public static void UnlockAllPurchased()
    {
        Data.Instance.SetPurchasedPlayer(3);
        // Unlocking everything also grants the remove-ads purchase.
        RemoveAdsPurchased();
        Debug.Log("Unlock All Purchased");

    }

    public static void RemoveAdsPurchased()
    {
        // Save writes the flag right away instead of waiting for the application to quit.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.Save();
        Debug.Log("Remove Ads Purchased");
    }

    public static void RewardedAdWatched()
    {

        Debug.Log("Reward Received");

        // Values 1 to 4 hand off to the matching WatchVideoStore slot, 5 grants 50 coins and 6
        // refills ammo; any other value grants nothing.
        switch (GlobalConstant.watchVideo)
        {
            case 1:
                WatchVideoStore.Instance.Watch1Success();
                break;

            case 2:
                WatchVideoStore.Instance.Watch2Success();
                break;

            case 3:
                WatchVideoStore.Instance.Watch3Success();
                break;
            case 4:
                WatchVideoStore.Instance.Watch4Success();
                break;
            case 5:
                Data.Instance.SetCoins(50 + Data.Instance.GetCoins());
                GlobalConstant.money = Data.Instance.GetCoins();
                print("reward");
                break;
            case 6:
                // Mode 3 refills by 3 rounds and every other mode by 30; both close the
                // out-of-ammo panel and unpause.
                if (GlobalConstant.Mode == 3)
                {
                    GlobalConstant.ammoCount = GlobalConstant.ammoCount + 3;
                    GameUI.Instance.panels.AmmoOutPannel.SetActive(false);
                    Time.timeScale = 1;
                    GlobalConstant.isPause = false;
                }
                else
                {
                    GlobalConstant.ammoCount = GlobalConstant.ammoCount + 30;
                    GameUI.Instance.panels.AmmoOutPannel.SetActive(false);
                    Time.timeScale = 1;
                    GlobalConstant.isPause = false;
                }

                break;
        }



    }

    public static void Pack(int packNum)
    {
        ObjectSelection.Instance.Unlockpack(packNum);

    }

    public static void StoreRewardedAdWathced()
    {
        ObjectSelection.Instance.UnlockItem();

    }

}
