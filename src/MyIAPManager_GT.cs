using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System.Collections.Generic;

/**
* An example and starting point for a robust IAPManager
*/
public class MyIAPManager_GT : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Subsets of purchaseIDController by item type, built by getSpecificItemList. GoldInApp,
    /// CashInApp and InAppPack index these lists, so an id is the position within its type, not
    /// within the whole array.
    /// </summary>
    public List<PurchaseID_Controller_GT> goldList = new List<PurchaseID_Controller_GT>();
    public List<PurchaseID_Controller_GT> cashList = new List<PurchaseID_Controller_GT>();
    public List<PurchaseID_Controller_GT> packlist = new List<PurchaseID_Controller_GT>();


    #region Variables

    /// <summary>
    /// This subscription is registered in addition to the configured products, under a different
    /// store-specific ID for each store.
    /// </summary>
    public static string kProductIDSubscription = "subscription";
    [SerializeField]
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    [SerializeField]
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    private CrossPlatformValidator validator;

    //Transaction ID for valid purchase.
    private string m_LastTransationID;

    private string m_LastReceipt;

    IStoreController controller;

    //For checking plaform specific functionality.
    IExtensionProvider extensions;

    //Current Purchase ID selected for purchase
    private string currentPurchaseID;

    //Coins to add after purchase validation.
    private int coinsToAdd;

    /// <summary>
    /// Must be assigned before Start runs, because Start and every purchase helper iterate it.
    /// </summary>
    [SerializeField]
    public static PurchaseID_Controller_GT[] purchaseIDController;
    public static string currentPurchaseIDs;
    int packID;
    int itemtypeIndex;

    /// <summary>
    /// Record which kind of purchase is pending. ProcessPurchase reads them to choose the grant and
    /// clears the one it uses.
    /// </summary>
    private bool isGoldPurchase, isCashPurchase, isremoveAds, isUnlockAll, isInaAppPack;

    #endregion

    public void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        var module = StandardPurchasingModule.Instance();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);
        string Receipt = builder.Configure<IAppleConfiguration>().appReceipt;
        bool buildconfig = builder.Configure<IAppleConfiguration>().canMakePayments;

        // Every configured product is registered under its generic ID and type before Initialize
        // is called.
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            builder.AddProduct(purchaseIDController[i].purchaseID, purchaseIDController[i].purchaseableType);
        }
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs
            {
                { kProductNameGooglePlaySubscription, GooglePlay.Name },
                { kProductNameAppleSubscription, MacAppStore.Name },
            });
        // Initialization is asynchronous. Its result arrives through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

        // The type lists are filled 5 seconds after Start. Until then, GoldInApp, CashInApp and
        // InAppPack index empty lists and throw ArgumentOutOfRangeException.
        Invoke("getSpecificItemList", 5);
    }

    void getSpecificItemList()
    {
        // Entries of any other item type, such as UnlockAll or RemoveAds, go into none of the
        // three lists.
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            if (purchaseIDController[i].itemType == ItemType.Gold)
            {
                goldList.Add(purchaseIDController[i]);
            }
        }
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            if (purchaseIDController[i].itemType == ItemType.Cash)
            {
                cashList.Add(purchaseIDController[i]);
            }

        }
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            if (purchaseIDController[i].itemType == ItemType.Pack)
            {
                packlist.Add(purchaseIDController[i]);
            }
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // IsInitialized relies on both references being set here.
        this.controller = controller;
        this.extensions = extensions;

        var apple = extensions.GetExtension<IAppleExtensions>();
        // Or retrieve the IAppleExtensions interface for iOS-specific functionality.

        // A restore is requested on every successful initialization. The callback only logs.
        apple.RestoreTransactions((result) =>
        {
            if (result)
            {
                Debug.Log("Result for restoration started is true");
            }
        });
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason.
    }

    //Verify and validate the purchase
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        bool validPurchase = true;
        m_LastTransationID = e.purchasedProduct.transactionID;
        m_LastReceipt = e.purchasedProduct.receipt;
        // Unlock the appropriate content here.

        // while evaluating purchased product, you should use it's definition.id,
        // not definition.storeSpecificId (which is used by real store)
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

        //Note: While Implementing as per unity doc 
        //https://docs.unity3d.com/Manual/UnityIAPValidatingReceipts.html
        //Throws exception as the signture used for testing isn't matching for Androd but perfectly working on IOS.
        try
        {
            // On Google Play, result will have a single product enumerated in it. 
            // On Apple stores, receipts containing multiple products will also be shown.

            IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);
            //Parse the receipt to find data for product like expiry or purchade date, product ID etc
            // foreach product in receipt
            foreach (IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);
            }
        }
        catch (IAPSecurityException)
        {

            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;
        }
        if (validPurchase)
        {
            Debug.Log("Purchase is valid");
            // Content is granted only when the product matches the ID set by the latest
            // BuyProductID call. Other purchases still reach the Complete return below without a
            // grant.
            if (String.Equals(e.purchasedProduct.definition.id, currentPurchaseID, StringComparison.Ordinal))
            {
                Debug.Log("Product Type : " + e.purchasedProduct.definition.type);

                // Save the unlock state, and deliver the content.
                if (e.purchasedProduct.definition.type == ProductType.Consumable)
                {
                    // Cash is checked before gold. Each branch clears its own flag, so a repeated
                    // callback for the same purchase grants nothing.
                    if (isCashPurchase)
                    {
                        isCashPurchase = false;
                        InAppsData.CoinsAddition(coinsToAdd);
                        Debug.Log("Add Cash: " + coinsToAdd);
                    }
                    else if (isGoldPurchase)
                    {
                        isGoldPurchase = false;
                        InAppsData.GoldAddition(coinsToAdd);
                        Debug.Log("Add Gold : " + coinsToAdd);
                    }
                }
                else if (e.purchasedProduct.definition.type == ProductType.NonConsumable)
                {
                    // Checked in this order: remove ads, then unlock all, then pack. Only the
                    // first flag that is set is handled.
                    if (isremoveAds)
                    {
                        isremoveAds = false;
                        Debug.Log("Remove Ads Purchased");
                        InAppsData.RemoveAdsPurchased();
                    }
                    else if (isUnlockAll)
                    {
                        isUnlockAll = false;
                        InAppsData.UnlockAllPurchased();
                    }
                    else if (isInaAppPack)
                    {
                        isInaAppPack = false;
                        // packID is the list index that was given to InAppPack.
                        InAppsData.Pack(packID);
                    }

                }
                Debug.LogError("Target Purchased Succefully of ID " + e.purchasedProduct.definition.id);
            }
        }

        // Always reports Complete, including for invalid receipts, which tells Unity IAP the
        // transaction is finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    /// <summary>
    /// id indexes goldList. coins is remembered and credited only after the receipt validates.
    /// </summary>
    public void GoldInApp(int id, int coins)
    {
        isGoldPurchase = true;
        BuyProductID(goldList[id].purchaseID, coins);

    }
    public void CashInApp(int id, int coins)
    {
        isCashPurchase = true;
        BuyProductID(cashList[id].purchaseID, coins);
    }
    public void InAppPack(int id, int coins)
    {
        isInaAppPack = true;
        // Kept so ProcessPurchase can pass it on after the asynchronous purchase returns.
        packID = id;
        BuyProductID(packlist[id].purchaseID, coins);
    }



    public void BuyProductID(string productId, int value = 0)
    {
        // Overwritten on every call, even when the purchase cannot start. With two purchases
        // pending, only the latest one matches in ProcessPurchase.
        currentPurchaseID = productId;
        coinsToAdd = value;
        Debug.Log("Purchasing id received is " + productId);
        Debug.Log(string.Format("Purchasing product id is {0}", productId));
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = controller.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                controller.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }

        }
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return controller != null && extensions != null;
    }



    /// <summary>
    /// Buys the first UnlockAll entry. Its array index goes in as value, and the non-consumable
    /// grant never reads it. If no entry exists, isUnlockAll stays set.
    /// </summary>
    public void UnlockAll()
    {
        isUnlockAll = true;
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            if (purchaseIDController[i].itemType == ItemType.UnlockAll)
            {
                BuyProductID(purchaseIDController[i].purchaseID, i);
                break;
            }
        }
    }

    /// <summary>
    /// Same pattern as UnlockAll, but for the first RemoveAds entry.
    /// </summary>
    public void RemoveAds()
    {
        isremoveAds = true;
        for (int i = 0; i < purchaseIDController.Length; i++)
        {
            if (purchaseIDController[i].itemType == ItemType.RemoveAds)
            {
                BuyProductID(purchaseIDController[i].purchaseID, i);
                break;

            }
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = extensions.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                for (int i = 0; i < purchaseIDController.Length; i++)
                {
                    if (purchaseIDController[i].purchaseableType == ProductType.NonConsumable)
                    {
                        BuyProductID(purchaseIDController[i].purchaseID);
                    }
                }
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


}

/// <summary>
/// Inspector entry pairing the generic product ID registered with Unity IAP with its IAP product
/// type and the game item type. The item type decides which list the product joins and what it
/// grants.
/// </summary>
[Serializable]
public class PurchaseID_Controller_GT
{

    public string purchaseID = string.Empty;
    public ProductType purchaseableType;
    public ItemType itemType;
}
