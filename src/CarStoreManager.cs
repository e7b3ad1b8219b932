/*
 * Runs one car's shop stand: while the player stands in its trigger the buy button and price show,
 * and Buy spends coins and records the car as bought.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CarStoreManager : MonoBehaviour
{
    public GameObject btnBuy;
    public GameObject pricePanel;
    public Text priceText;
    public int price;
    public GameObject triggerHandler;
    public GameObject standHardle;
    public int carNum;
    public int[] purchasedCarList;
    public GameUI gameUI;
    private SoundManger soundmanager;
    private List<int> purcaseCarindexList = new List<int>();

    void Start()
    {
        Debug.Log("CarStoreManager.Start:::::::::::::::::" + base.gameObject.name);
        this.soundmanager = FindObjectOfType<SoundManger>();
    }
    /// <summary>
    /// Runs every physics step while the player is inside, so the panel stays shown.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.btnBuy.SetActive(true);
            this.pricePanel.SetActive(true);
            this.priceText.text = this.price + string.Empty;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.btnBuy.SetActive(false);
            this.pricePanel.SetActive(false);
            this.priceText.text = this.price + string.Empty;
        }
    }
    public void Buy()
    {
        Debug.Log("CarStoreManager.Buy::::::::::" + this.price + "     " + Data.Instance.GetCoins());
        // A price equal to the balance is allowed. With price 500 and 1200 coins, 700 remain.
        if (this.price <= Data.Instance.GetCoins())
        {
            int coins = Data.Instance.GetCoins();
            coins -= this.price;
            Data.Instance.SetCoins(coins);
            this.gameUI.panels.money.text = Data.Instance.GetCoins() + string.Empty;
            this.btnBuy.SetActive(false);
            this.pricePanel.SetActive(false);
            // carNum is added to the stored list, which CarActivationController reads to decide
            // which triggers to show.
            this.purcaseCarindexList = Data.Instance.GetPurchaseCarList().ToList();
            this.purcaseCarindexList.Add(this.carNum);
            Data.Instance.SetPurchasedCarList(this.purcaseCarindexList.ToArray());
            this.triggerHandler.SetActive(true);
            this.standHardle.SetActive(false);
            // Deactivating the stand stops its trigger callbacks, so the buy panel cannot return.
            base.gameObject.SetActive(false);
        }
        // The click sound plays whether or not the purchase went through.
        this.soundmanager.BtnClickSound();
    }
} 
