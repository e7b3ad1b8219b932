/*
 * Runs a store screen where the player browses vehicles, guns, characters, coin bundles and item
 * packs, and buys, equips or unlocks them. A tab button goes through BtnClick, which shows one
 * list, sets one category flag and shows the saved selection; the per-item select methods then set
 * buttonIndex and the price, buy and equip widgets. Buy, Equipped and UnlockItem read buttonIndex
 * and the category flags, so a select method must run before them. Ownership, selection, coins and
 * pack flags are read from and written to Data.Instance, while GlobalConstant.money carries the
 * balance that Update copies into the coin label. Real-money purchases go to the IAP manager found
 * in Start, and rewarded ads go first to Unity Ads, then to AppLovin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Scene-level store controller whose Inspector-filled category blocks hold parallel arrays,
/// indexed by item number, of models, glow highlights, prices and watch targets.
/// </summary>
public class ObjectSelection : MonoBehaviour
{
    public SpriteChnage spriteChanger;
    public Vehicle vehicle;
    public Guns guns;
    public Charaters charaters;
    public InAppMoney inAppCash;
    public int[] price;
    /// <summary>
    /// Also index, t_Coins, tempMoney and the find fields: tempMoney is the last balance shown, and
    /// Update compares GlobalConstant.money against it.
    /// </summary>
    int index;
    public GameObject errorPannel;
    public SoundManger soundManager;
    int t_Coins;

    /// <summary>
    /// Set in Start, so calls that reach the IAP manager need Start to have run first.
    /// </summary>
    private MyIAPManager_GT inAppScript;
    /// <summary>
    /// Local copies of the owned-index arrays from Data; Unlockpack checks ownership against these
    /// copies, which are refreshed in OnEnable, by the select methods and by Buy.
    /// </summary>
    int[] purchasedGunsList;
    int[] purchasedCharacterList;
    int[] purchasedVehicleList;
    /// <summary>
    /// Category flags: each tab case of BtnClick sets one of them true and the rest false, and Buy,
    /// Equipped and UnlockItem branch on them.
    /// </summary>
    bool isVehiclePannel;
    bool isGunsPannel;
    bool isCharaterPannel;
    bool isInAppCash;
    [Header("[Price Pannel]")]
    public Text g_priceText;
    public GameObject pricePannel;
    [Header("[Detail]")]
    public GameObject buyPannel;
    public Text moneyText;
    [Header("[Equiped]")]
    public GameObject equippedButton;
    public GameObject packPannel;
    /// <summary>
    /// One button per pack, in pack-number order; Unlockpack and OnEnable index it by pack number 0
    /// to 3.
    /// </summary>
    public GameObject[] packInAppBtn;
    public static ObjectSelection Instance;
    bool isLoading;
    int tempMoney;
    int id;
    int WatchVideoIndex;
    int watchCountVehicle;
    int watchCountGun;
    int watchCountCharacter;
    /// <summary>
    /// Index of the item last chosen by a select method, which Buy, Equipped, UnlockItem and
    /// WatchVideoBtn act on; it is -1 until one runs.
    /// </summary>
    int buttonIndex = -1;
    List<int> purchaseCarList;
    List<int> purchaseChList;
    List<int> purchaseGunList;
    int findVehicle;
    int findCh;
    int findGun;
    /// <summary>
    /// Scratch list used to append one index to an owned array before it is written back to Data.
    /// </summary>
    List<int> purchaseItem = new List<int>();
    /// <summary>
    /// Only the Length of each pack array is read; Unlockpack uses it as the loop bound, so pack1
    /// gives indices 0 to 1, pack2 and pack3 give 0 to 2 and pack4 gives 0 to 3.
    /// </summary>
    int[] pack1 = new int[] { 1 };
    int[] pack2 = new int[] { 1, 2 };
    int[] pack3 = new int[] { 1, 2 };
    int[] pack4 = new int[] { 1, 2, 3 };
    /// <summary>
    /// Resets the screen each time it is shown: it loads the balance and owned lists, opens the
    /// vehicle tab on the saved vehicle, hides pack buttons already bought and sets the error panel
    /// text. Unity runs OnEnable before Start on first activation, so Data.Instance must already
    /// exist here.
    /// </summary>
    private void OnEnable()
    {
       Debug.Log("ObjectSelection.OnEnable:::::::" + gameObject.name + "    " + errorPannel.gameObject.name);
        moneyText.text = Data.Instance.GetCoins() + "";
        // The balance is copied into GlobalConstant.money and tempMoney together, so Update does
        // not rewrite the label on the next frame.
        GlobalConstant.money = Data.Instance.GetCoins();
        tempMoney = GlobalConstant.money;
        purchasedGunsList = Data.Instance.GetPurchaseGunsList();
        purchasedCharacterList = Data.Instance.GetPurchaseCharacterList();
        purchasedVehicleList = Data.Instance.GetPurchaseVehicleList();
        // Clears the ad routing flag so a finished ad pays the general reward unless WatchVideoBtn
        // sets it again.
        GlobalConstant.isStoreWatch = false;
        AllPressImageHide();
        spriteChanger.highlitedBgBtn[0].enabled = true;
        HideAllScroll();
        vehicle.scrollView.SetActive(true);
        isGunsPannel = false;
        isCharaterPannel = false;
        isVehiclePannel = true;
        isInAppCash = false;
        HideVehicleMesh();
        VehicleSelectBtn(Data.Instance.GetSelectedVehicle());
        HideCharaterMesh();
        HideGunsMesh();
        // Each owned pack hides its buy button; packs not owned keep whatever state the scene
        // gives them.
        if (Data.Instance.GetPack1() == true)
        {
            packInAppBtn[0].SetActive(false);
        }
        if (Data.Instance.GetPack2() == true)
        {
            packInAppBtn[1].SetActive(false);
        }
        if (Data.Instance.GetPack3() == true)
        {
            packInAppBtn[2].SetActive(false);
        }
        if (Data.Instance.GetPack4() == true)
        {
            packInAppBtn[3].SetActive(false);
        }
        // transform.Find returns null for a missing path, so these child paths must exist under
        // this object or the calls throw.
        this.transform.Find("LowerSide/Parent/Pack").gameObject.SetActive(false);
        errorPannel.transform.Find("Image/Text (1)").GetComponent<Text>().text = "金钱不够";
        errorPannel.transform.Find("Image/Text").GetComponent<Text>().text = "没有足够的金钱";
        errorPannel.transform.Find("Image/Ok/Text").GetComponent<Text>().text = "确认";
        // Runs the same vehicle-tab setup as the lines above through BtnClick, which also shows
        // the price panel and hides the pack panel.
        BtnClick("btnCar");
    }
    private void Awake()
    {
        // The most recent instance to wake becomes the static reference.
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Finds the IAP manager by its object name, which must be in the scene when Start runs.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager_GT>();
        t_Coins = Data.Instance.GetCoins();
    }
    public void ResetCameraPos()
    {

    }
    /// <summary>
    /// Hides the three item lists, the coin list and the pack panel.
    /// </summary>
    public void HideAllScroll()
    {
        charaters.scrollView.SetActive(false);
        vehicle.scrollView.SetActive(false);
        guns.scrollView.SetActive(false);
        inAppCash.scrollView.SetActive(false);
        packPannel.SetActive(false);
    }
    /// <summary>
    /// The Hide helpers turn off every model in one category so that the caller can show exactly
    /// one.
    /// </summary>
    void HideCharaterMesh()
    {
        for (int i = 0; i < charaters.charater_Mesh.Length; i++)
        {
            charaters.charater_Mesh[i].SetActive(false);
        }
    }
    void HideVehicleMesh()
    {
        for (int i = 0; i < vehicle.vehicleMesh.Length; i++)
        {
            vehicle.vehicleMesh[i].SetActive(false);
        }
    }
    void HideCasMesh()
    {
        for (int i = 0; i < inAppCash.cashModel.Length; i++)
        {
            inAppCash.cashModel[i].SetActive(false);
        }
    }

    void HideGunsMesh()
    {
        for (int i = 0; i < guns.gunsMesh.Length; i++)
        {
            guns.gunsMesh[i].SetActive(false);
        }
    }
    /// <summary>
    /// The glow helpers loop over the model array's length, so each Glow array must be at least as
    /// long as its model array.
    /// </summary>
    void HideCharaterGlowButton()
    {
        for (int i = 0; i < charaters.charater_Mesh.Length; i++)
        {
            charaters.Glow[i].SetActive(false);
        }
    }
    void HideVehicleGlowButton()
    {
        for (int i = 0; i < vehicle.vehicleMesh.Length; i++)
        {
            vehicle.Glow[i].SetActive(false);
        }
    }
    void HideGunsGlowButton()
    {
        for (int i = 0; i < guns.gunsMesh.Length; i++)
        {
            guns.Glow[i].SetActive(false);
        }
    }
    void HideCashGlowButton()
    {
        for (int i = 0; i < inAppCash.cashModel.Length; i++)
        {
            inAppCash.Glow[i].SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Polls the shared balance once per frame and rewrites the label only when it changed, so
        // code elsewhere can change GlobalConstant.money without touching this UI.
        if (tempMoney != GlobalConstant.money)
        {
            tempMoney = GlobalConstant.money;
            moneyText.text = GlobalConstant.money + "";
        }
    }
    /// <summary>
    /// The three select methods find indexNum in the freshly loaded owned array: not found shows
    /// the price and buy panel; found shows "Unlocked" with the equip button, or "Selected" if it
    /// is the saved choice. For example, with owned characters {0, 2} and character 2 saved,
    /// pressing 0 shows "Unlocked" and the equip button.
    /// </summary>
    public void CharaterSelectBtn(int indexNum)
    {
        buttonIndex = indexNum;
        purchasedCharacterList = Data.Instance.GetPurchaseCharacterList();
        int purchasedPosition = System.Array.IndexOf(purchasedCharacterList, indexNum);
        if (purchasedPosition == -1)
        {
            g_priceText.text = charaters.charater_Price[indexNum] + "";
            buyPannel.SetActive(true);
            equippedButton.SetActive(false);
        }
        else
        {
            if (Data.Instance.GetSelectedCharacter() != indexNum)
            {
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
            else
            {
                g_priceText.text = "Selected";
                equippedButton.SetActive(false);
            }
            buyPannel.SetActive(false);
        }
        HideCharaterGlowButton();
        charaters.Glow[indexNum].SetActive(true);
        HideCharaterMesh();
        // Only the chosen model stays visible because all others were hidden just before.
        charaters.charater_Mesh[indexNum].SetActive(true);
        soundManager.BtnClickSound();
    }
    public void VehicleSelectBtn(int indexNum)
    {
        buttonIndex = indexNum;
        purchasedVehicleList = Data.Instance.GetPurchaseVehicleList();
        int purchasedPosition = System.Array.IndexOf(purchasedVehicleList, indexNum);
        if (purchasedPosition == -1)
        {
            g_priceText.text = vehicle.vehicl_Price[indexNum] + "";
            buyPannel.SetActive(true);
            equippedButton.SetActive(false);
        }
        else
        {
            if (Data.Instance.GetSelectedVehicle() != indexNum)
            {
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
            else
            {
                g_priceText.text = "Selected";
                equippedButton.SetActive(false);
            }
            buyPannel.SetActive(false);
        }
        HideVehicleGlowButton();
        vehicle.Glow[indexNum].SetActive(true);
        HideVehicleMesh();
        vehicle.vehicleMesh[indexNum].SetActive(true);
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// The price is written first and then replaced by the owned or unowned branch below, so the
    /// final label always comes from that branch.
    /// </summary>
    public void GunSelectBtn(int indexNum)
    {
        buttonIndex = indexNum;
        g_priceText.text = guns.gun_Price[buttonIndex] + "";
        purchasedGunsList = Data.Instance.GetPurchaseGunsList();
        int purchasedPosition = System.Array.IndexOf(purchasedGunsList, indexNum);
        if (purchasedPosition == -1)
        {
            print("buy");
            g_priceText.text = guns.gun_Price[indexNum] + "";
            buyPannel.SetActive(true);
            equippedButton.SetActive(false);
        }
        else
        {
            if (Data.Instance.GetSelectedGun() != indexNum)
            {
                print("unlocked");
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
            
            else
            {
                g_priceText.text = "Selected";
                equippedButton.SetActive(false);
            }
            buyPannel.SetActive(false);
        }


        HideGunsGlowButton();
        guns.Glow[indexNum].SetActive(true);
        HideGunsMesh();
        guns.gunsMesh[indexNum].SetActive(true);
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Coin bundles are never owned, so the buy panel is always shown; the price is a float shown
    /// after a dollar sign, so 0.99 shows as $0.99.
    /// </summary>
    public void InAppCashSelectBtn(int indexNum)
    {
        buttonIndex = indexNum;
        // Unlike the other select methods this one does not hide equippedButton; the btnInAppCash
        // case in BtnClick does that before calling it.
        g_priceText.text = "$" + inAppCash.cash_Price[indexNum] + "";
        buyPannel.SetActive(true);
        HideCashGlowButton();
        inAppCash.Glow[indexNum].SetActive(true);
        HideCasMesh();
        inAppCash.cashModel[indexNum].SetActive(true);
        soundManager.BtnClickSound();
    }
    void AllPressImageHide()
    {
        for (int i = 0; i < spriteChanger.highlitedBgBtn.Length; i++)
        {
            spriteChanger.highlitedBgBtn[i].enabled = false;
        }
    }
    /// <summary>
    /// Tab dispatcher from the UI; names not listed fall through and change nothing.
    /// </summary>
    public void BtnClick(string name)
    {
        switch (name)
        {
            case "btnCar":
                AllPressImageHide();
                // Element 0 of the highlight images marks the vehicle tab, 1 guns, 2 characters,
                // and 3 is shared by both in-app tabs.
                spriteChanger.highlitedBgBtn[0].enabled = true;
                HideAllScroll();
                vehicle.scrollView.SetActive(true);
                HideGunsMesh();
                HideCharaterMesh();
                isGunsPannel = false;
                isCharaterPannel = false;
                isVehiclePannel = true;
                isInAppCash = false;
                // Showing the saved vehicle sets buttonIndex, so Buy and Equipped act on it until
                // another item is pressed.
                VehicleSelectBtn(Data.Instance.GetSelectedVehicle());
                packPannel.SetActive(false);
                pricePannel.SetActive(true);
                packPannel.SetActive(false);
                break;
            case "btnGuns":
                AllPressImageHide();
                spriteChanger.highlitedBgBtn[1].enabled = true;
                HideAllScroll();
                HideCharaterMesh();
                HideVehicleMesh();
                guns.scrollView.SetActive(true);
                isGunsPannel = true;
                isCharaterPannel = false;
                isVehiclePannel = false;
                isInAppCash = false;
                packPannel.SetActive(false);
                GunSelectBtn(Data.Instance.GetSelectedGun());
                pricePannel.SetActive(true);
                break;
            case "btnCharacter":
                AllPressImageHide();
                spriteChanger.highlitedBgBtn[2].enabled = true;
                HideAllScroll();
                HideGunsMesh();
                HideVehicleMesh();
                charaters.scrollView.SetActive(true);
                isGunsPannel = false;
                isCharaterPannel = true;
                isVehiclePannel = false;
                isInAppCash = false;
                packPannel.SetActive(false);
                CharaterSelectBtn(Data.Instance.GetSelectedCharacter());
                pricePannel.SetActive(true);
                break;
            // The pack tab leaves the category flags as they were, so Buy or Equipped called while
            // it is open act on the previous tab's category.
            case "btnInAppPack":
                AllPressImageHide();
                HideAllScroll();
                HideGunsMesh();
                HideCharaterMesh();
                HideVehicleMesh();
                spriteChanger.highlitedBgBtn[3].enabled = true;
                packPannel.SetActive(true);
                equippedButton.SetActive(false);
                buyPannel.SetActive(false);
                pricePannel.SetActive(false);
                soundManager.BtnClickSound();
                break;
            case "btnInAppCash":
                HideGunsMesh();
                HideCharaterMesh();
                HideVehicleMesh();
                AllPressImageHide();
                spriteChanger.highlitedBgBtn[3].enabled = true;
                HideAllScroll();
                inAppCash.scrollView.SetActive(true);
                isGunsPannel = false;
                isCharaterPannel = false;
                isVehiclePannel = false;
                isInAppCash = true;
                equippedButton.SetActive(false);
                // Opens the coin list on bundle 0 so buttonIndex is valid for Buy.
                InAppCashSelectBtn(0);
                break;

        }
    }
    /// <summary>
    /// Buys the item at buttonIndex in the active category. A price above the saved coins opens the
    /// error panel; otherwise it subtracts the price, saves the new coins, appends the index to the
    /// owned array and shows the equip button. For example, 500 coins and a gun priced 300 leave
    /// 200. In coin mode it starts a real-money purchase.
    /// </summary>
    public void Buy()
    {
        Debug.Log("ObjectSelection.Buy::::::::::::::");
        // The price is compared with the saved coins from Data, not the on-screen label.
        id = buttonIndex;
        print(id + "buyId");
        if (isVehiclePannel == true)
        {
            if (vehicle.vehicl_Price[id] > Data.Instance.GetCoins())
            {
                errorPannel.SetActive(true);
            }
            else
            {
                // The tempMoney field is left as it was, so Update notices the change through
                // GlobalConstant.money on the next frame.
                int coins = Data.Instance.GetCoins();
                coins -= vehicle.vehicl_Price[id];
                Data.Instance.SetCoins(coins);
                GlobalConstant.money = Data.Instance.GetCoins();
                buyPannel.SetActive(false);
                // Owned arrays are rebuilt from Data, extended and written back whole, and then
                // the local copy is reloaded so later checks see the new item.
                purchaseItem = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseVehicleList(purchaseItem.ToArray());
                purchasedVehicleList = Data.Instance.GetPurchaseVehicleList();
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
        }
        if (isGunsPannel == true)
        {
            if (guns.gun_Price[id] > Data.Instance.GetCoins())
            {
                errorPannel.SetActive(true);
            }
            else
            {
                int coins = Data.Instance.GetCoins();
                coins -= guns.gun_Price[id];
                Data.Instance.SetCoins(coins);
                GlobalConstant.money = Data.Instance.GetCoins();
                buyPannel.SetActive(false);
                purchaseItem = Data.Instance.GetPurchaseGunsList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseGunsList(purchaseItem.ToArray());
                purchasedGunsList = Data.Instance.GetPurchaseGunsList();
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
        }
        if (isCharaterPannel == true)
        {
            if (charaters.charater_Price[id] > Data.Instance.GetCoins())
            {
                errorPannel.SetActive(true);
            }
            else
            {
                int coins = Data.Instance.GetCoins();
                coins -= charaters.charater_Price[id];
                Data.Instance.SetCoins(coins);
                GlobalConstant.money = Data.Instance.GetCoins();
                buyPannel.SetActive(false);
                purchaseItem = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseCharacterList(purchaseItem.ToArray());
                purchasedCharacterList = Data.Instance.GetPurchaseCharacterList();
                g_priceText.text = "Unlocked";
                equippedButton.SetActive(true);
            }
        }
        // Coin bundles are paid through the IAP manager, which receives the reward amount; the
        // balance is not changed here.
        if (isInAppCash == true)
        {
            InApp(id, inAppCash.reward[id]);
        }
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Direct button path for a coin bundle that skips the selection and Buy steps.
    /// </summary>
    public void InAppButton(int id)
    {
        InApp(id, inAppCash.reward[id]);
    }
    /// <summary>
    /// The index must be valid in both the IAP manager's cash list and the reward array.
    /// </summary>
    public void InApp(int id, int coins)
    {
        inAppScript.CashInApp(id, coins);
    }
    /// <summary>
    /// Saves buttonIndex as the selected item of the active category; in coin or pack mode no flag
    /// matches and nothing is saved.
    /// </summary>
    public void Equipped()
    {
        id = buttonIndex;
        if (isVehiclePannel == true)
        {
            g_priceText.text = "Selected";
            Data.Instance.SetSelectedVehicle(id);
            equippedButton.SetActive(false);
        }
        else if (isGunsPannel == true)
        {
            g_priceText.text = "Selected";
            Data.Instance.SetSelectedGun(id);
            equippedButton.SetActive(false);

        }
        else if (isCharaterPannel == true)
        {
            g_priceText.text = "Selected";
            Data.Instance.SetSelectedCharacter(id);
            equippedButton.SetActive(false);
        }
    }
    /// <summary>
    /// Uses the error panel when there is no network; otherwise it marks the ad as a store watch so
    /// a finished ad pays the store reward.
    /// </summary>
    public void WatchVideoBtn()
    {
        WatchVideoIndex = buttonIndex;
        print(WatchVideoIndex + "WatchVideoIndex");
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            errorPannel.SetActive(true);
        }
        else
        {
            GlobalConstant.isStoreWatch = true;
            ShowRewardedAd();
        }
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Counts one more ad view for the current item and makes it owned when the count equals that
    /// item's targetWatch. For example, with target 3 the third call adds the item, and a count
    /// already past the target never matches again.
    /// </summary>
    public void UnlockItem()
    {
        // The count is stored per item index in Data, so views add up across sessions and over
        // other items.
        id = buttonIndex;
        if (isVehiclePannel == true)
        {
            watchCountVehicle = Data.Instance.GetTotalWatchVideoVehicle(id);
            Data.Instance.SetTotalWatchVideoVehicle(id, watchCountVehicle + 1);
            // The count is read back from Data after saving, so the check uses the stored value.
            if (Data.Instance.GetTotalWatchVideoVehicle(id) == vehicle.targetWatch[id])
            {
                // The owned array in Data is updated, but the local copy and labels are not; they
                // change on the next select call.
                buyPannel.SetActive(false);
                purchaseItem = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseVehicleList(purchaseItem.ToArray());
            }
        }
        if (isGunsPannel == true)
        {
            watchCountGun = Data.Instance.GetTotalWatchVideoGuns(id);
            Data.Instance.SetTotalWatchVideoGuns(id, watchCountGun + 1);
            if (Data.Instance.GetTotalWatchVideoGuns(id) == guns.targetWatch[id])
            {
                buyPannel.SetActive(false);
                purchaseItem = Data.Instance.GetPurchaseGunsList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseGunsList(purchaseItem.ToArray());
            }
        }
        if (isCharaterPannel == true)
        {
            watchCountCharacter = Data.Instance.GetTotalWatchVideoCharacter(id);
            Data.Instance.SetTotalWatchVideoCharacter(id, watchCountCharacter + 1);
            if (Data.Instance.GetTotalWatchVideoCharacter(id) == charaters.targetWatch[id])
            {
                buyPannel.SetActive(false);
                purchaseItem = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseItem.Add(id);
                Data.Instance.SetPurchaseCharacterList(purchaseItem.ToArray());
            }

        }
    }
    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();
    }
    public void WatchVideo()
    {
    }
    public void SelectBtn()
    {
        soundManager.BtnClickSound();
        isLoading = true;
    }
    /// <summary>
    /// Sets the shared watchVideo value to 5 and clears the store flag, so a finished ad pays the
    /// general reward.
    /// </summary>
    public void BtnWatchVideo()
    {
        GlobalConstant.watchVideo = 5;
        GlobalConstant.isStoreWatch = false;
        ShowRewardedAd();
        errorPannel.SetActive(false);
    }
    /// <summary>
    /// Unity Ads has priority when a rewarded placement is ready; AppLovin is tried only if it is
    /// not ready, and if neither is ready nothing happens. Only the Unity Ads path calls
    /// HandleShowResult.
    /// </summary>
    public void ShowRewardedAd()
    {

      if(Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        
    }
    void HandleShowResult(ShowResult result)
    {

        // Only a full view pays; isStoreWatch, set before the ad was shown, chooses between the
        // store reward and the general reward.
        switch (result)
        {
            case ShowResult.Finished:
                // Reward the user for watching the ad to completion.
                if (GlobalConstant.isStoreWatch)
                {
                    InAppsData.StoreRewardedAdWathced();
                }
                else
                {
                    InAppsData.RewardedAdWatched();
                }
                break;
            case ShowResult.Skipped:
                // Do not reward the user for skipping the ad.
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Passes the unlock-all request to the IAP manager.
    /// </summary>
    public void UnlockAll()
    {
        inAppScript.UnlockAll();
    }

    /// <summary>
    /// The pack number goes to the IAP manager in both arguments.
    /// </summary>
    public void BtnInAppPack(int packNum)
    {
        inAppScript.InAppPack(packNum, packNum);
    }
    /// <summary>
    /// Grants a bought pack: it adds each vehicle, character and gun index in the pack's range that
    /// was not already owned, adds the pack's coins to GlobalConstant.money, saves the pack flag
    /// and hides its button. The range runs from 0 up to the pack array's Length, inclusive.
    /// </summary>
    public void Unlockpack(int packNum)
    {
        // The shared balance is reset from saved coins first, so the pack bonus is added to the
        // stored amount.
        GlobalConstant.money = Data.Instance.GetCoins();
        switch (packNum)
        {
            case 0:
                purchaseCarList = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseChList = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseGunList = Data.Instance.GetPurchaseGunsList().ToList();
                // With pack1 of length 1 the loop runs for i = 0 and 1, granting vehicle,
                // character and gun 0 and 1.
                for (int i = 0; i <= pack1.Length; i++)
                {
                    // Ownership is checked against the local copies, and the whole updated list is
                    // written to Data after each addition.
                    findVehicle = System.Array.IndexOf(purchasedVehicleList, i);
                    if (findVehicle == -1)
                    {
                        purchaseCarList.Add(i);
                        Data.Instance.SetPurchaseVehicleList(purchaseCarList.ToArray());
                    }
                    findCh = System.Array.IndexOf(purchasedCharacterList, i);
                    if (findCh == -1)
                    {
                        purchaseChList.Add(i);
                        Data.Instance.SetPurchaseCharacterList(purchaseChList.ToArray());
                    }
                    findGun = System.Array.IndexOf(purchasedGunsList, i);
                    if (findGun == -1)
                    {
                        purchaseGunList.Add(i);
                        Data.Instance.SetPurchaseGunsList(purchaseGunList.ToArray());
                    }
                }
                // The bonus goes to GlobalConstant.money, which Update shows on the next frame;
                // SetCoins is not called here.
                GlobalConstant.money += 1000;
                Data.Instance.SetPack1(true);
                packInAppBtn[packNum].SetActive(false);
                break;
            case 1:
                purchaseCarList = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseChList = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseGunList = Data.Instance.GetPurchaseGunsList().ToList();
                // pack2 has length 2, so i runs 0 to 2; vehicle 2 is skipped, giving vehicles 0
                // and 1 and characters and guns 0 to 2.
                for (int i = 0; i <= pack2.Length; i++)
                {
                    if (i != 2)
                    {
                        findVehicle = System.Array.IndexOf(purchasedVehicleList, i);
                        if (findVehicle == -1)
                        {
                            purchaseCarList.Add(i);
                            Data.Instance.SetPurchaseVehicleList(purchaseCarList.ToArray());
                        }
                    }

                    findCh = System.Array.IndexOf(purchasedCharacterList, i);
                    if (findCh == -1)
                    {
                        purchaseChList.Add(i);
                        Data.Instance.SetPurchaseCharacterList(purchaseChList.ToArray());
                    }
                    findGun = System.Array.IndexOf(purchasedGunsList, i);
                    if (findGun == -1)
                    {
                        purchaseGunList.Add(i);
                        Data.Instance.SetPurchaseGunsList(purchaseGunList.ToArray());
                    }
                }
                GlobalConstant.money += 2000;
                Data.Instance.SetPack2(true);
                packInAppBtn[packNum].SetActive(false);
                break;
            case 2:
                purchaseCarList = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseChList = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseGunList = Data.Instance.GetPurchaseGunsList().ToList();
                // pack3 also has length 2, so i runs 0 to 2 and all three categories get indices 0
                // to 2.
                for (int i = 0; i <= pack3.Length; i++)
                {
                    findVehicle = System.Array.IndexOf(purchasedVehicleList, i);
                    if (findVehicle == -1)
                    {
                        purchaseCarList.Add(i);
                        Data.Instance.SetPurchaseVehicleList(purchaseCarList.ToArray());
                    }
                    findCh = System.Array.IndexOf(purchasedCharacterList, i);
                    if (findCh == -1)
                    {
                        purchaseChList.Add(i);
                        Data.Instance.SetPurchaseCharacterList(purchaseChList.ToArray());
                    }
                    findGun = System.Array.IndexOf(purchasedGunsList, i);
                    if (findGun == -1)
                    {
                        purchaseGunList.Add(i);
                        Data.Instance.SetPurchaseGunsList(purchaseGunList.ToArray());
                    }
                }
                GlobalConstant.money += 3000;
                Data.Instance.SetPack3(true);
                packInAppBtn[packNum].SetActive(false);
                break;
            case 3:
                purchaseCarList = Data.Instance.GetPurchaseVehicleList().ToList();
                purchaseChList = Data.Instance.GetPurchaseCharacterList().ToList();
                purchaseGunList = Data.Instance.GetPurchaseGunsList().ToList();
                // pack4 has length 3, so i runs 0 to 3; vehicle 3 is skipped, giving vehicles 0 to
                // 2 and characters and guns 0 to 3.
                for (int i = 0; i <= pack4.Length; i++)
                {
                    if (i != 3)
                    {
                        findVehicle = System.Array.IndexOf(purchasedVehicleList, i);
                        if (findVehicle == -1)
                        {
                            purchaseCarList.Add(i);
                            Data.Instance.SetPurchaseVehicleList(purchaseCarList.ToArray());
                        }
                    }

                    findCh = System.Array.IndexOf(purchasedCharacterList, i);
                    if (findCh == -1)
                    {
                        purchaseChList.Add(i);
                        Data.Instance.SetPurchaseCharacterList(purchaseChList.ToArray());
                    }
                    findGun = System.Array.IndexOf(purchasedGunsList, i);
                    if (findGun == -1)
                    {
                        purchaseGunList.Add(i);
                        Data.Instance.SetPurchaseGunsList(purchaseGunList.ToArray());
                    }
                }
                GlobalConstant.money += 4000;
                Data.Instance.SetPack4(true);
                packInAppBtn[packNum].SetActive(false);
                break;

            // Pack numbers outside 0 to 3 change nothing except resetting the shared balance from
            // saved coins.
            default:
                break;
        }

    }

    /// <summary>
    /// Serializable so Unity shows it in the Inspector; vehicleMesh, vehicl_Price, Glow and
    /// targetWatch are parallel by vehicle index.
    /// </summary>
    [System.Serializable]
    public class Vehicle
    {
        public GameObject[] vehicleMesh;
        public int[] vehicl_Price;
        public GameObject scrollView;
        public GameObject[] ButtonsList;
        public GameObject[] Glow;
        [Header("[Watch Video Requirements]")]
        public int[] targetWatch;
        [Header("[Detail]")]
        public string[] title;
        public string[] description;
    }
    /// <summary>
    /// Gun block indexed by gun number; gun_Price, Glow and targetWatch must cover every entry of
    /// gunsMesh.
    /// </summary>
    [System.Serializable]
    public class Guns
    {
        public GameObject[] gunsMesh;
        public int[] gun_Price;
        public GameObject scrollView;
        public GameObject[] ButtonsList;
        public GameObject[] Glow;
        [Header("[Watch Video Requirements]")]
        public int[] targetWatch;
        [Header("[Detail]")]
        public string[] title;
        public string[] description;
    }
    /// <summary>
    /// Character block indexed by character number; charater_Price, Glow and targetWatch must cover
    /// every entry of charater_Mesh.
    /// </summary>
    [System.Serializable]
    public class Charaters
    {
        public GameObject[] charater_Mesh;
        public int[] charater_Price;
        public GameObject scrollView;
        public GameObject[] ButtonsList;
        public GameObject[] Glow;
        [Header("[Watch Video Requirements]")]
        public int[] targetWatch;
        [Header("[Detail]")]
        public string[] title;
        public string[] description;
    }
    /// <summary>
    /// Tab highlight images, where index 0 is vehicles, 1 guns, 2 characters and 3 both in-app
    /// tabs.
    /// </summary>
    [System.Serializable]
    public class SpriteChnage
    {
        public Image[] highlitedBgBtn;
    }
    /// <summary>
    /// Coin bundle block indexed by bundle number: cash_Price is the real-money price shown and
    /// reward is the coin amount passed to the IAP manager.
    /// </summary>
    [System.Serializable]
    public class InAppMoney
    {
        public GameObject[] cashModel;
        public float[] cash_Price;
        public GameObject scrollView;
        public GameObject[] ButtonsList;
        public GameObject[] Glow;
        public int[] reward;
        [Header("[Detail]")]
        public string[] title;
        public string[] description;
    }
}
