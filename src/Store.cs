/*
 * Runs a gun-shop screen that steps through a row of display items, showing each one's name,
 * sprite and price, and sells it for coins held in Data.Instance. The selected item, tracked by
 * index, is spun and pulled toward targetPos every frame, while the others are snapped back to
 * their ItemsPos slots on each step. The buy button shows only when the index is missing from the
 * stored list of purchased guns. Close and GunsResetPostion switch between the main and weapon
 * cameras.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using HWRWeaponSystem;
using System.Collections.Generic;

public class Store : MonoBehaviour
{
    public GameObject[] Items;
    public string[] ItemName;
    public int[] price;
    /// <summary>
    /// Position of the shown item; Items, ItemName, price, sprit_Detail and ItemsPos are all
    /// indexed by it, so they need matching lengths.
    /// </summary>
    int index;

    public GameObject BtnNext;
    public GameObject BtnPrevious;
    public GameObject errorPannel;
    public GameObject buyButton;
    public GameObject pricePannel;
    public Text totalCoins;
    public Text priceText;
    public Transform targetPos;
    SoundManger soundManager;
    public GameObject MainCamera;
    public GameObject weaponCamera;
    public GameObject weaponMenu;
    public GameObject MainControl;

    public Transform[] ItemsPos;
    public TouchController touchControl;
    public WeaponController weaponController;
    public int[] purchasedItemList;
    public Text item_name;
    public Text ammo;
    public Sprite[] sprit_Detail;
    public Image imageDetail;
    /// <summary>
    /// Both sound manager fields are filled by the same lookup in Start; Close plays through this
    /// one, the other methods through soundManager.
    /// </summary>
    SoundManger soundmanager;
    public GameObject WatchVideoPannel;
    public GameObject gunStor;

    public float frontGunrange = 10;
    /// <summary>
    /// Working copy of the purchased-gun indexes, loaded in Start; Buy appends to it and writes it
    /// back through SetPurchaseGunsList.
    /// </summary>
    public List<int> purcaseItemindexList = new List<int>();

    void OnEnable()
    {
        Debug.Log("Store.OnEnable::::::::::::::::" + gameObject.name + "    " + errorPannel.gameObject.name);
        totalCoins.text = Data.Instance.GetCoins() + "";
    }

    void Start()
    {
        Debug.Log("Store.Start::::::::::::::::" + gameObject.name + "    " + errorPannel.gameObject.name);
        soundmanager = FindObjectOfType<SoundManger>();
        item_name.text = ItemName[0];
        imageDetail.sprite = sprit_Detail[0];
        GlobalConstant.isbuyItem = false;
        purcaseItemindexList = Data.Instance.GetPurchaseGunsList().ToList();
        totalCoins.text = Data.Instance.GetCoins() + "";
        soundManager = FindObjectOfType<SoundManger>();
    }

    public void nextButton()
    {
        // Stepping past the last item clamps back and returns early, so no sound plays; e.g. with
        // 8 items, index 7 becomes 8 and is reset to 7.
        index = index + 1;
        if (index > Items.Length - 1)
        {
            index = Items.Length - 1;
            return;
        }
        else
        {
            imageDetail.sprite = sprit_Detail[index];
            print(index);
            // Returns every item to its slot so only the newly selected one is moved by Update.
            for (int i = 0; i <= Items.Length - 1; i++)
            {
                Items[i].transform.position = ItemsPos[i].position;
                Items[i].transform.rotation = ItemsPos[i].rotation;
            }

            purchasedItemList = Data.Instance.GetPurchaseGunsList();
            // IndexOf yields -1 when this index is not in the purchased list, which shows the buy
            // button and price.
            int purchasedPosition = System.Array.IndexOf(purchasedItemList, index);
            if (purchasedPosition == -1)
            {
                buyButton.SetActive(true);
                pricePannel.SetActive(true);
                priceText.text = price[index] + "";
            }
            else
            {
                buyButton.SetActive(false);
                pricePannel.SetActive(false);
            }
        }
        soundManager.BtnClickSound();
    }

    public void PreviousButton()
    {
        index = index - 1;
        // Same clamp at the low end: index 0 becomes -1 and is put back to 0 with no further
        // effect.
        if (index < 0)
        {
            index = 0;
            return;
        }
        else
        {
            imageDetail.sprite = sprit_Detail[index];
            print(index);
            for (int i = 0; i <= Items.Length - 1; i++)
            {
                Items[i].transform.position = ItemsPos[i].position;
                Items[i].transform.rotation = ItemsPos[i].rotation;
            }
            print(Data.Instance.GetPlayer() + "PlayerIndex");
            purchasedItemList = Data.Instance.GetPurchaseGunsList();
            int purchasedPosition = System.Array.IndexOf(purchasedItemList, index);
            if (purchasedPosition == -1)
            {
                buyButton.SetActive(true);
                pricePannel.SetActive(true);
                priceText.text = price[index] + "";
            }
            else
            {
                buyButton.SetActive(false);
                pricePannel.SetActive(false);
            }
        }
        soundManager.BtnClickSound();
    }

    void Update()
    {
        // Spins the selected item at 20 degrees per second; the Lerp below moves it a deltaTime*5
        // share of the remaining way each frame, about 8% at 60 fps.
        Items[index].transform.Rotate(Vector3.down * Time.deltaTime * 20);
        // Coin, name and ammo labels are refreshed every frame, so changes made elsewhere show
        // without a callback.
        totalCoins.text = Data.Instance.GetCoins() + "";
        item_name.text = ItemName[index];
        ammo.text = GlobalConstant.ammoCount + "";
        Items[index].transform.position = Vector3.Lerp(Items[index].transform.position, targetPos.transform.position, Time.deltaTime * 5f);
    }

    public void Buy()
    {
        Debug.Log(":::::::Store.Buy:::::::::::::");
        // Too few coins only opens the error panel; nothing is deducted.
        if (price[index] > Data.Instance.GetCoins())
        {
            errorPannel.SetActive(true);
        }
        else
        {
            int coin = Data.Instance.GetCoins();
            coin = coin - price[index];
            Data.Instance.SetCoins(coin);
            GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
            // Indexes above 4 are treated as ammo packs: 5, 6 and 7 add 100, 500 and 1000 rounds,
            // and the item is not added to the purchased list, so its buy button stays.
            if (index > 4)
            {
                if (index == 5)
                {
                    GlobalConstant.ammoCount += 100;
                }
                else if (index == 6)
                {
                    GlobalConstant.ammoCount += 500;
                }
                else if (index == 7)
                {
                    GlobalConstant.ammoCount += 1000;
                }
                // Touch zone 2's get button is turned on here only when no gun has been bought
                // yet.
                if (purcaseItemindexList.Count <= 0)
                {
                    touchControl.touchZones[2].disableGui = false;
                    touchControl.touchZones[2].enableGetButton = true;
                }
            }
            else
            {
                // Indexes 0 to 4 are guns: the buy button hides, the index is appended to the
                // stored list, and the WeaponController gets the refreshed list with its first
                // entry as current weapon, plus 50 rounds.
                buyButton.SetActive(false);
                pricePannel.SetActive(false);
                Data.Instance.SetGuns(index);
                touchControl.touchZones[2].disableGui = false;
                touchControl.touchZones[2].enableGetButton = true;
                // The list is reread before appending so the saved array includes any entries
                // stored since Start.
                purcaseItemindexList = Data.Instance.GetPurchaseGunsList().ToList();
                purcaseItemindexList.Add(index);
                Data.Instance.SetPurchaseGunsList(purcaseItemindexList.ToArray());
                GlobalConstant.isbuyItem = true;
                purchasedItemList = Data.Instance.GetPurchaseGunsList();
                weaponController.purchaseWeaponList = Data.Instance.GetPurchaseGunsList();
                weaponController.CurrentWeapon = purchasedItemList[0];
                GlobalConstant.ammoCount += 50;
            }
        }
        soundManager.BtnClickSound();
    }
    
    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();
    }
    
    public void WatchVideo()
    {
        WatchVideoPannel.SetActive(true);
        // isGunStor tells WatchVideoStore's cancel button to reopen the gun store instead of the
        // main panel.
        GlobalConstant.isGunStor = true;
        gunStor.SetActive(false);
    }
    
    public void Close()
    {
        // Reverses the camera and panel swap done on entry and puts all items back in their slots.
        weaponCamera.SetActive(false);
        MainCamera.SetActive(true);
        weaponMenu.SetActive(false);
        MainControl.SetActive(true);

        GlobalConstant.isOnGunShopingPoint = false;
        for (int i = 0; i <= Items.Length - 1; i++)
        {
            Items[i].transform.position = ItemsPos[i].position;
            Items[i].transform.rotation = ItemsPos[i].rotation;
        }
        soundmanager.BtnClickSound();
    }
    
    public void GunsResetPostion()
    {
        MainCamera.SetActive(false);
        weaponCamera.SetActive(true);
        purchasedItemList = Data.Instance.GetPurchaseGunsList();
        // Reopens on the first item and sets the buy button and price for it.
        index = 0;
        int purchasedPosition = System.Array.IndexOf(purchasedItemList, index);
        if (purchasedPosition == -1)
        {
            buyButton.SetActive(true);
            pricePannel.SetActive(true);
            priceText.text = price[index] + "";
        }
        else
        {
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
        }
        for (int i = 0; i <= Items.Length - 1; i++)
        {
            Items[i].transform.position = ItemsPos[i].position;
            Items[i].transform.rotation = ItemsPos[i].rotation;
        }
    }
}
