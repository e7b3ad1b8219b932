/*
 * In-game shop that trades saved coins for ammo packs and health refills. Every purchase rereads
 * coins from Data, saves the new balance, and refreshes this panel's labels, GlobalConstant.money
 * and GameUI's money text. Opening the store through BtnClick pauses the game with Time.timeScale
 * 0 and isPause, and the close and cancel buttons undo both. Buttons pass string names or indexes
 * that select the action.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayStore : MonoBehaviour {

	/// <summary>
	/// Working copy of the coin balance, reloaded from Data before each purchase.
	/// </summary>
	public int money;
	/// <summary>
	/// priceItem, itemStrength, priceText and strenthTextList are parallel by index. Start loops
	/// over priceItem, so the other three need at least as many entries.
	/// </summary>
	public int[] priceItem; 
	public int[] itemStrength; 
	public Text[] priceText;
	public Text[] strenthTextList;
	public GameObject notEnoghMoneyPannel;
	public GameObject gameplayStore;
	public GameObject mainPannel;
	public GameObject playerHeatlhNofiy;
	public GameObject purchaseMsg;
	public Text ammoText;
	public Text moneyText;
	SoundManger soundmanager;

	void Start()
	{
		Debug.Log ("GamePlayStore.Start:::::::::::" + gameObject.name + "    " + notEnoghMoneyPannel.gameObject.name);
		soundmanager = FindObjectOfType<SoundManger> ();
		money = Data.Instance.GetCoins ();
		for(int c = 0;c<=priceItem.Length-1;c++)
		{
			priceText[c].text = priceItem[c]+string.Empty;
			// The label is a fixed prefix followed by the pack's bullet count.
			strenthTextList[c].text = "子弹 "+itemStrength[c]+string.Empty;
		}
	}

	/// <summary>
	/// Example: a price of 100 with 250 coins leaves 150 coins and adds itemStrength[index] to
	/// ammoCount, which is saved too. With 80 coins only the not-enough panel opens.
	/// </summary>
	public void itemBtnClick(int index)
	{
		money = Data.Instance.GetCoins();
		if(money<priceItem[index])
		{
			notEnoghMoneyPannel.SetActive(true);
		}else{
			money-= priceItem[index];
			Data.Instance.SetCoins(money);
			GlobalConstant.ammoCount+=itemStrength[index];
			Data.Instance.SetAmmo (GlobalConstant.ammoCount);
			moneyText.text = Data.Instance.GetCoins()+string.Empty;
			ammoText.text = GlobalConstant.ammoCount+string.Empty;
			GlobalConstant.money = Data.Instance.GetCoins();
			GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+string.Empty;
			purchaseMsg.SetActive(true);
		}
		soundmanager.BtnClickSound ();
	}

	/// <summary>
	/// Tiers: Quater costs 500 and sets health to 25, Half costs 900 for 50, and Full costs 1500
	/// for 100. Coins are checked first, then health must be below the tier's level. Health is set
	/// to that level, not increased by it. An unmatched name does nothing and plays no sound.
	/// </summary>
	public void HealthitemBtnClick(string name)
	{
		money = Data.Instance.GetCoins();
		switch(name)
		{
			case "Quater":
			if(money>=500)
			{

				if(GlobalConstant.playerHealth<25f)
				{
					money-=500;
					Data.Instance.SetCoins (money);
					GlobalConstant.playerHealth = 25f;
					moneyText.text = Data.Instance.GetCoins()+string.Empty;
					GlobalConstant.money = Data.Instance.GetCoins();
					GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+string.Empty;
					purchaseMsg.SetActive(true);


				}else{
					playerHeatlhNofiy.gameObject.SetActive(true);
				}

			}else{
				notEnoghMoneyPannel.SetActive(true);
			}
			soundmanager.BtnClickSound ();
			break;

			case "Half":
			if(money>=900)
			{

				if(GlobalConstant.playerHealth<50f)
				{
					money-=900;
					Data.Instance.SetCoins (money);
					GlobalConstant.playerHealth = 50f;
					moneyText.text = Data.Instance.GetCoins()+string.Empty;
					GlobalConstant.money = Data.Instance.GetCoins();
					GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+string.Empty;
					purchaseMsg.SetActive(true);

				}else{
					playerHeatlhNofiy.gameObject.SetActive(true);
				}

			}else{
				notEnoghMoneyPannel.SetActive(true);
			}
			soundmanager.BtnClickSound ();
			break;

			case "Full":
			if(money>=1500)
			{

				if(GlobalConstant.playerHealth<100f)
				{
					money-=1500;
					Data.Instance.SetCoins (money);
					GlobalConstant.playerHealth = 100f;
					moneyText.text = Data.Instance.GetCoins()+string.Empty;
					GlobalConstant.money = Data.Instance.GetCoins();
					GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+string.Empty;
					purchaseMsg.SetActive(true);

				}else{
					playerHeatlhNofiy.gameObject.SetActive(true);
				}

			}else{
				notEnoghMoneyPannel.SetActive(true);
			}
			soundmanager.BtnClickSound ();
			break;

		}

	}

	public void BtnClick(string name)
	{
		switch(name)
		{
			case "btnClose":
			GlobalConstant.isPause = false;
			Time.timeScale = 1;
			gameplayStore.SetActive(false);
			mainPannel.SetActive(true);
			soundmanager.BtnClickSound ();
			break;

			case "btnWatchVideo":
			soundmanager.BtnClickSound ();
			break;

			case "btnNotNow":
			notEnoghMoneyPannel.SetActive(false);
			soundmanager.BtnClickSound ();
			break;

			case "btnInGamePannel":
			// Pausing here also calls OnEnable directly to refresh the ammo and coin labels.
			Time.timeScale = 0;
			GlobalConstant.isPause = true;
			gameplayStore.SetActive(true);
			mainPannel.SetActive(false);
			OnEnable();
			soundmanager.BtnClickSound ();
			break;

			case "btnHealth":
			// A flat 50-coin full heal, offered only while health is below 100.
			money = Data.Instance.GetCoins();
			if(money<50)
			{
				notEnoghMoneyPannel.SetActive(true);
			}else if(GlobalConstant.playerHealth <100)
			{
				GlobalConstant.playerHealth = 100; 
				money-=50;
				Data.Instance.SetCoins(money);
				moneyText.text = Data.Instance.GetCoins()+string.Empty;
				GlobalConstant.money = Data.Instance.GetCoins();
				GameUI.Instance.panels.money.text = Data.Instance.GetCoins()+string.Empty;
				purchaseMsg.SetActive(true);
				
			}else{
				playerHeatlhNofiy.gameObject.SetActive(true);
			}
			soundmanager.BtnClickSound ();
			break;

			case "btnOk":
			playerHeatlhNofiy.gameObject.SetActive(false);
			soundmanager.BtnClickSound ();
			break;

			case "btnContinue":
			purchaseMsg.SetActive(false);
			soundmanager.BtnClickSound ();
			break;

			case "btnCancel":
			GlobalConstant.isPause = false;
			purchaseMsg.SetActive(false);
			Time.timeScale = 1;
			gameplayStore.SetActive(false);
			mainPannel.SetActive(true);
			soundmanager.BtnClickSound ();
			break;


		}
	}

	void OnEnable()
	{
		ammoText.text = GlobalConstant.ammoCount+string.Empty;
		moneyText.text = Data.Instance.GetCoins()+string.Empty;
	}

	/// <summary>
	/// Saves the current ammo count whenever the application's focus changes.
	/// </summary>
	void OnApplicationFocus()
	{
		Data.Instance.SetAmmo (GlobalConstant.ammoCount);
	}
}
