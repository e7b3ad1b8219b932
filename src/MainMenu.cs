/*
 * Runs the main menu scene by showing and hiding the menu, settings, store, achievement and
 * selection panels in response to named button clicks. It stores the chosen game mode, level or
 * vehicle type in GlobalConstant statics and then loads a scene by index or by name. Coins are
 * shown from Data, and any change to GlobalConstant.money is written back to Data in Update.
 * Quality is restored from Data in Start, and volume follows the slider every frame. A group of
 * boolean screen flags records where the player was so the store's back button can return there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Root panel whose children are looked up by path in OnEnable. Transform.Find returns null for
    /// a missing path, so renaming those children makes OnEnable throw.
    /// </summary>
    public GameObject mainMenu;
	public GameObject menuStart;
    public GameObject settingPannel;
    public   GameObject storePannel;
    public  Slider      soundBar;
    public  GameObject  loadingScreen;
    public  GameObject  selectionPannel;
	public GameObject lostDataPannel;
    public  SoundManger soundManager;
    public GameObject Envo;
	/// <summary>
	/// Used both as the Unity quality level and as an index into checkBoxImage, so the stored value
	/// must be a valid index there.
	/// </summary>
	int qualityLevel;
	public Image loadingbar;
	public	ObjectSelection selection;
	/// <summary>
	/// Looked up by the object name "MyIAPManager" in Start. The RemoveAds and BtnUnlockAll clicks
	/// need that lookup to have run.
	/// </summary>
	private MyIAPManager_GT inAppScript;
	public	Text systemMemory;
	public GameObject  achivement;

	public Text moneyText;
	/// <summary>
	/// Last value of GlobalConstant.money seen by Update. A difference from the current value
	/// triggers a save.
	/// </summary>
	int tempMoney;
	[Header("Settings")]

	public GameObject[] checkBoxImage;
	/// <summary>
	/// BtnClick sets these as a group when the screen changes, and only the BtnStoreback case reads
	/// them.
	/// </summary>
	bool ismainMenu = true;
	bool isModeSelection;
	bool isChaseMode;
	bool isShootingMode;
	bool isMegaRamp;
	bool isRacing;
	bool isStunt;
   void OnEnable()
    {
		Debug.Log("MainMenu.OnEnable::::"+gameObject.name+"   "+mainMenu.gameObject.name);
        Envo.SetActive(true);
		// Refreshes the coin text each time the menu is re-enabled, not only on the first Start.
		moneyText.text = ""+Data.Instance.GetCoins();
		transform.Find ("Exit/Dialog/Detail").GetComponent<Text> ().text = "你确定要退出游戏吗？";

		mainMenu.transform.Find ("PlayBtn").gameObject.SetActive (false);
		mainMenu.transform.Find ("MainMenuPannel/Sidebar/RateUs").gameObject.SetActive (true);
		// The scene's Button is replaced so that listeners wired in the editor are dropped and
		// only FeedBack runs. DestroyImmediate removes the old component before AddComponent runs,
		// whereas Destroy would wait until the end of the frame.
		DestroyImmediate (mainMenu.transform.Find ("MainMenuPannel/Sidebar/RateUs").GetComponent<Button> ());
		mainMenu.transform.Find ("MainMenuPannel/Sidebar/RateUs").gameObject.AddComponent<Button> ().onClick.AddListener (delegate {
			YAdsController.FeedBack ();
		});
		mainMenu.transform.Find ("MainMenuPannel/Sidebar/RemoveAds").gameObject.SetActive (false);
		mainMenu.transform.Find ("MainMenuPannel/Sidebar/MoreGames").gameObject.SetActive (false);

		Component exitB = mainMenu.transform.Find ("MainMenuPannel/TopBar/Exite");
		// Same replacement for the top-bar exit button, so that only YAdsController.Exit handles
		// the click.
		DestroyImmediate (exitB.GetComponent<Button>());
		exitB.gameObject.AddComponent<Button>().onClick.AddListener (delegate{
			YAdsController.Exit();
		});
    }
    void Start()
    {
		ismainMenu = true;
		isModeSelection = false;
		isChaseMode = false;
		isShootingMode = false;
		isMegaRamp = false;
		isRacing = false;
		isStunt = false;
		moneyText.text = ""+Data.Instance.GetCoins();
		// GlobalConstant.money is seeded from the save before tempMoney copies it, so the first
		// Update sees no change and does not rewrite the save.
		GlobalConstant.money=Data.Instance.GetCoins();
		tempMoney = GlobalConstant.money;
		qualityLevel = Data.Instance.GetQuailty();
		QualitySettings.SetQualityLevel (qualityLevel,true);
		UnCheckAllBox ();
		// Ticks only the box for the stored level, after UnCheckAllBox has cleared the rest.
		checkBoxImage [qualityLevel].SetActive (true);
		soundManager.MainMenuSound();
		inAppScript = GameObject.Find ("MyIAPManager").GetComponent<MyIAPManager_GT>();
		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		soundManager.MainMenuSound();

    }

	void UnCheckAllBox()
	{
		for (int i = 0; i < checkBoxImage.Length; i++)
		{
			checkBoxImage [i].SetActive (false);
		}
	}
    public void Yes()
    {
        Application.Quit();
    }

    void Update()
	{
		// For example, if another script raises GlobalConstant.money from 100 to 150, the next
		// frame finds tempMoney 100 ≠ 150, shows 150 and saves 150 once. Later frames compare
		// equal and write nothing.
		if (tempMoney != GlobalConstant.money) {
			tempMoney = GlobalConstant.money;
			moneyText.text = "" + GlobalConstant.money;
			Data.Instance.SetCoins (GlobalConstant.money);
		}
		// On Android the back key arrives as KeyCode.Escape, so it also leads to
		// YAdsController.Exit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			YAdsController.Exit ();
		}
		moneyText.text = ""+Data.Instance.GetCoins();
		// Applies the slider every frame to the global AudioListener.volume, which scales all
		// audio.
		AudioListener.volume = soundBar.value;
	}
	/// <summary>
	/// Name is the string set on each button's OnClick event. Because the switch has no default, an
	/// unmatched name does nothing apart from the log line.
	/// </summary>
	public void BtnClick(string name)
	{
		Debug.Log ("name::::::::::::" + name);
		switch(name)
		{
		// Marks the mode-selection screen in the flags and hides the menu panels, but shows no
		// other panel itself.
		case "btnPlay":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
				mainMenu.SetActive (false);
				ismainMenu = false;
				isModeSelection = true;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = false;
				isStunt = false;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "btnSetting":
			{
				achivement.SetActive (false);
				menuStart.SetActive(false);
				settingPannel.SetActive (true);
                soundManager.BtnModeClickSound ();
			}
			break;
		// In the three quality cases, the check box index equals the quality level. The level is
		// saved so that Start restores it next time.
		case "LowQuality":
			{
				UnCheckAllBox ();
				checkBoxImage [0].SetActive (true);
				QualitySettings.SetQualityLevel (0,true);
				Data.Instance.SetQuailty(0);
				soundManager.BtnClickSound ();
			}
			break;
		case "MidQuality":
			{
				UnCheckAllBox ();
				checkBoxImage [1].SetActive (true);
				QualitySettings.SetQualityLevel (1,true);
				Data.Instance.SetQuailty(1);
				soundManager.BtnClickSound ();
			}
			break;
		case "HighQuality":
			{
				UnCheckAllBox ();
				checkBoxImage [2].SetActive (true);
				QualitySettings.SetQualityLevel (2,true);
				Data.Instance.SetQuailty(2);
				soundManager.BtnClickSound ();
			}
			break;
		// Loads scene 2 by build index directly, without going through LoadingScene.
		case "PlayPrevious":
			{
				SceneManager.LoadScene (2);
				soundManager.BtnClickSound ();
			}
			break;
		case "btnYes":
			{
				// Wipes the saved data, then sends the player to the selection panel with its
				// camera reset.
				Data.Instance.DeleteData ();
				selectionPannel.SetActive (true);
				mainMenu.SetActive (false);
				selection.ResetCameraPos ();
				lostDataPannel.SetActive (false);
				soundManager.BtnClickSound ();
			}
			break;
		case "btnNo":
			{
				lostDataPannel.SetActive (false);
				soundManager.BtnClickSound ();
			}
			break;
		case "btnBackSetting":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
				mainMenu.SetActive (true);
				menuStart.SetActive(true);
				soundManager.BtnModeClickSound ();
			}
			break;
		case "RemoveAds":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
				inAppScript.RemoveAds ();
			}
			break;
		case "btnRateUs":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
			}
			break;
		case "btnMore":
			{
				settingPannel.SetActive (false);
				soundManager.BtnClickSound ();
			}
			break;
		case "btnExit":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
				Application.Quit ();
				soundManager.BtnClickSound ();
			}
			break;
		case "BtnUnlockAll":
			{
				achivement.SetActive (false);
				settingPannel.SetActive (false);
				// Buys entry 6 of MyIAPManager_GT.purchaseIDController through the IAP manager.
				inAppScript.BuyProductID(MyIAPManager_GT.purchaseIDController[6].purchaseID, 0);

			}
			break;
		case "BtnAchivement":
			{
				settingPannel.SetActive (false);
				achivement.SetActive(true);
				mainMenu.SetActive (false);
				soundManager.BtnClickSound ();
			}
			break;
		// The mode cases write these numbers to GlobalConstant.Mode: chase 1, drive 2, shoot 3,
		// race 4, fight 5, open world 6 and stunt 7. Drive mode raises the isMegaRamp flag.
		case "BtnChaseMode":
			{
				ismainMenu = false;
				isModeSelection = false;
				isChaseMode = true;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = false;
				isStunt = false;
				GlobalConstant.Mode = 1;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "BtnDriveMode":
			{
				ismainMenu = false;
				isModeSelection = false;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = true;
				isRacing = false;
				isStunt = false;
				GlobalConstant.Mode = 2;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "BtnShootMode":
			{
				ismainMenu = false;
				isModeSelection = false;
				isChaseMode = false;
				isShootingMode = true;
				isMegaRamp = false;
				isRacing = false;
				isStunt = false;
				GlobalConstant.Mode = 3;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "BtnRaceMode":
			{
				ismainMenu = false;
				isModeSelection = false;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = true;
				isStunt = false;
				GlobalConstant.Mode = 4;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "BtnStuntMode":
			{
				ismainMenu = false;
				isModeSelection = false;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = false;
				isStunt = true;
				GlobalConstant.Mode = 7;
				soundManager.BtnModeClickSound ();
			}
			break;
		// Fight mode sets only Mode and leaves the screen flags as they were.
		case "BtFightMode":
			{
				GlobalConstant.Mode = 5;
				soundManager.BtnModeClickSound ();
			}
			break;
		case "BtOpenWorldMode":
			{
				GlobalConstant.Mode = 6;
				// Open world loads scene 2 straight away, unlike OpenWorldMode, which goes through
				// LoadingScene.
				SceneManager.LoadScene (2);
				soundManager.BtnModeClickSound ();
			}
			break;
		// Treated as a return to mode selection: the store closes and isModeSelection becomes the
		// flag that is set.
		case "BtnHome":
			{
                storePannel.SetActive(false);
				ismainMenu = false;
				isModeSelection = true;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = false;
				isStunt = false;

                soundManager.BtnClickSound ();
			}
			break;
		// Goes back to the main menu and makes ismainMenu the flag that BtnStoreback will act on.
		case "BtnbackMode":
			{
				mainMenu.SetActive (true);
				storePannel.SetActive (false);
				ismainMenu = true;
				isModeSelection = false;
				isChaseMode = false;
				isShootingMode = false;
				isMegaRamp = false;
				isRacing = false;
				soundManager.BtnClickSound ();
			}
			break;
		case "BtnStore":
			{
				mainMenu.SetActive (false);
                storePannel.SetActive(true);
				soundManager.BtnClickSound ();
			}
			break;
		// Returns from the store to whichever screen flag is set; if none is set, the panels stay
		// as they are.
		case "BtnStoreback":
			{
				if (ismainMenu) {
					mainMenu.SetActive (true);
					storePannel.SetActive (false);
				} else if (isModeSelection) {
					mainMenu.SetActive (false);
					storePannel.SetActive (false);
				} else if (isChaseMode) {
					mainMenu.SetActive (false);
					storePannel.SetActive (false);
				} else if (isMegaRamp) {
					mainMenu.SetActive (false);
					storePannel.SetActive (false);
				} else if (isShootingMode) {
					mainMenu.SetActive (false);
					storePannel.SetActive (false);
				} else if (isRacing || isStunt) {
					mainMenu.SetActive (false);
					storePannel.SetActive (false);
				}
                soundManager.BtnClickSound ();
			}
			break;
		}
	}
	/// <summary>
	/// The level reaches the next scene only through GlobalConstant.currentLevel, which is set here
	/// before the load.
	/// </summary>
	public void LevelBtnClick(int level)
	{

		GlobalConstant.currentLevel = level;
		SceneManager.LoadScene("LoadingScene");
	}
	/// <summary>
	/// Stores the button's number as the vehicle type and leaves Mode as the earlier mode button
	/// set it.
	/// </summary>
	public void MegaRampBtnClick(int level)
	{

		GlobalConstant.vehicleType = level;
		SceneManager.LoadScene("LoadingScene");
	}
	public void RaceingMode()
	{

		GlobalConstant.Mode = 4;
		SceneManager.LoadScene("LoadingScene");
	}
	public void OpenWorldMode()
	{
		GlobalConstant.Mode = 6;
		SceneManager.LoadScene("LoadingScene");
	}	
	public void StuntMode(int level)
	{
		GlobalConstant.currentLevel = level;
		GlobalConstant.Mode = 7;
		SceneManager.LoadScene("LoadingScene");
	}
	public void GetCoins()
	{
		// Sets watchVideo to 5 before the ad is requested.
		GlobalConstant.watchVideo = 5;
		ShowRewardedAd ();
	}

	//          -- Advertisements Callbacks --

	/// <summary>
	/// Shows a Rewarded Ad.
	/// </summary>
	public static void ShowRewardedAd()
	{
		// Tries the Unity Ads placement "rewardedVideo" first and falls back to an AppLovin
		// rewarded interstitial. If neither is ready, nothing is shown. HandleShowResult is
		// attached only on the Unity Ads path.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}else if(AppLovin.IsIncentInterstitialReady()){
			AppLovin.ShowRewardedInterstitial();
		}
	}

	private static void HandleShowResult(ShowResult result) 
	{
		switch (result) 
		{
		// Only a fully watched ad grants the reward. Skipped and failed results give nothing.
		case ShowResult.Finished:
			InAppsData.RewardedAdWatched ();

			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}
		/// <summary>
		/// Extented If you required to get all objects Name
		/// </summary>
		/// <param name="parent">Parent.</param>
	public void RecursiveAllObjs(Transform parent)
	{
		// Depth-first walk over every descendant, logging each Button's object name and the type
		// of its onClick event.
		for(int i = 0; i < parent.childCount; i ++)
		{
			Transform child= parent.GetChild(i);
			Component[] coms = child.GetComponents<Component> ();
			foreach(Component com in coms)
			{
				// Compares the exact runtime type name, so components of classes derived from
				// Button are not logged.
				if (com.GetType ().ToString () == "UnityEngine.UI.Button")
				{
					Button c = com as Button;
					Debug.Log ("Button:::::" + c.gameObject.name + "   " + c.onClick.GetType ().ToString());
				}
			}
			if(child.childCount > 0)
			{
				RecursiveAllObjs(child);
			}	

		}
	}
}
