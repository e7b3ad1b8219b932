/*
 * Builds the boot, main menu and loading scenes in code by creating objects, attaching the game's
 * scripts and filling their fields with panels, buttons, labels and fixed tables. The boot scene
 * sets up a splash that switches to scene 1 after 2 and fills in the ad and purchase settings. The
 * menu scene wires MainMenu to its home, settings, mode, shop, achievement and intro panels. The
 * loading scene is a label beside LoadingScene. Small helpers build purchase entries, the shared
 * ad loading panel, ad callers, a mode's level panel and a shop tab's items with glows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>Build index 0: the splash that switches to the menu, and the objects that live on.</summary>
		static void BuildBoot()
		{
			SceneSwitch_GT splash = Obj<SceneSwitch_GT>("Splash");
			splash.time = 2;
			// Scene 1 is the menu that BuildMenu builds.
			splash.scene = 1;
			AdsIds_GT ids = Obj<AdsIds_GT>("AdsIds");
			ids.unityAdsId = "1234567";
			ids.applovinSdkKey = "applovin-sdk-key";
			ids.adAppId = "ca-app-pub-0000000000000000~0000000000";
			ids.adMobBanner = "ca-app-pub-0000000000000000/0000000001";
			ids.adMobInterstitial = "ca-app-pub-0000000000000000/0000000002";
			// Eleven purchase entries: the four cash packs and the gold pack are consumable, while
			// ad removal, unlock-all and the four packs are not.
			ids.purchaseIDController = new[]
			{
				Sku("cash_1", ProductType.Consumable, ItemType.Cash), Sku("cash_2", ProductType.Consumable, ItemType.Cash),
				Sku("cash_3", ProductType.Consumable, ItemType.Cash), Sku("cash_4", ProductType.Consumable, ItemType.Cash),
				Sku("remove_ads", ProductType.NonConsumable, ItemType.RemoveAds), Sku("gold_1", ProductType.Consumable, ItemType.Gold),
				Sku("unlock_all", ProductType.NonConsumable, ItemType.UnlockAll),
				Sku("pack_1", ProductType.NonConsumable, ItemType.Pack), Sku("pack_2", ProductType.NonConsumable, ItemType.Pack),
				Sku("pack_3", ProductType.NonConsumable, ItemType.Pack), Sku("pack_4", ProductType.NonConsumable, ItemType.Pack)
			};
			Obj<MyIAPManager_GT>("MyIAPManager");
			Obj<InAppsData>("InAppsData");
			Obj<Lovin_GT>("Lovin");
			Obj<CheckInternetConnectivity_SMS>("InternetCheck").address = "127.0.0.1";
			Obj<SystemMemoryManager>("SystemMemory");
		}

		static PurchaseID_Controller_GT Sku(string id, ProductType type, ItemType item)
		{
			return new PurchaseID_Controller_GT { purchaseID = id, purchaseableType = type, itemType = item };
		}

		/// <summary>Build index 1: the main menu, its panels, the shop and the achievements.</summary>
		static void BuildMenu()
		{
			SoundManger sound = Sound();
			GameObject prefabs = Obj("Prefabs");
			// One loading panel is shared by the ad callers on the home panel and on the shop.
			GameObject adLoading = AdLoading(prefabs);
			GameObject menuUI = Prefab("MenuUI", prefabs);
			menuUI.AddComponent<SceneAndURLLoader>();
			Obj<PauseMenu>("PauseMenu", menuUI);
			Obj<MenuSceneLoader>("MenuSceneLoader").menuUI = menuUI;

			GameObject menu = Obj("Menu");
			MainMenu mm = Obj<MainMenu>("MainMenu", menu);
			GameObject m = mm.gameObject;
			mm.soundManager = sound;
			mm.Envo = Obj("Environment");
			GameObject home = mm.mainMenu = Obj("Home", m);
			AddAdsCaller(home, AdsCallerGT.AdLocation.MainMenu, adLoading);
			Btn("PlayBtn", home);
			// The main panel under Home holds the sidebar, top bar and offers.
			GameObject start = mm.menuStart = Obj("MainMenuPannel", home);
			GameObject side = Obj("Sidebar", start), top = Obj("TopBar", start), offers = Obj("Offers", start);
			foreach (string b in new[] { "RateUs", "RemoveAds", "MoreGames", "Achievements" })
				Btn(b, side);
			// The badge sits hidden under the sidebar's Achievements button. The
			// AchievementManager below takes it as its notification circle.
			GameObject badge = Obj("Badge", Find(side, "Achievements"), false);
			Btn("Exite", top);
			mm.moneyText = Label("Coins", top);
			// The offers carry the purchase numbers 0, 1 and 5.
			foreach (int n in new[] { 0, 1, 5 })
				Obj<InAppPurchased_GT>("Offer" + n, offers).inappNumber = n;
			Obj<ActiveStateToggler>("Exit", m, false);
			// The exit dialog's Detail label is placed under the Exit object made just above.
			Label("Detail", Obj("Dialog", Find(m, "Exit")));

			GameObject settings = mm.settingPannel = Obj("Settings", m, false);
			// There is one quality button each for Low, Mid and High, in that order, and each has
			// a hidden Check child that becomes its check box image.
			mm.checkBoxImage = new[] { "Low", "Mid", "High" }.Select(q => Obj("Check", Btn(q, settings).gameObject, false)).ToArray();
			mm.soundBar = Obj<Slider>("Volume", settings);
			// The volume slider starts full.
			mm.soundBar.value = 1;
			mm.systemMemory = Label("Memory", settings);
			mm.lostDataPannel = Obj<ActiveStateToggler>("LostData", settings, false).gameObject;

			GameObject modes = Obj("Modes", m);
			// Level counts per mode: five for chasing, shooting and stunt, and three for driving
			// and racing.
			LevelPanel(modes, sound, "ChaseLevels", LevelSelection.Mode.Chasing, 5);
			LevelPanel(modes, sound, "MegaRampLevels", LevelSelection.Mode.Driving, 3);
			LevelPanel(modes, sound, "ShootingLevels", LevelSelection.Mode.Shooting, 5);
			LevelPanel(modes, sound, "RacingLevels", LevelSelection.Mode.Racing, 3);
			LevelPanel(modes, sound, "StuntLevels", LevelSelection.Mode.Stunt, 5);

			ObjectSelection shop = mm.selection = Obj<ObjectSelection>("Store", m, false);
			// The shop's object doubles as MainMenu's store panel and selection panel.
			GameObject s = mm.storePannel = mm.selectionPannel = shop.gameObject;
			AddAdsCaller(s, AdsCallerGT.AdLocation.Selection, adLoading);
			shop.soundManager = sound;
			GameObject tabs = Obj("Tabs", s), models = Obj("Models", s);
			// Tab images come in the order Car, Guns, Character, InApp.
			shop.spriteChanger = new ObjectSelection.SpriteChnage { highlitedBgBtn = new[] { "Car", "Guns", "Character", "InApp" }.Select(n => Obj<Image>(n, tabs)).ToArray() };
			Obj("Pack", Obj("Parent", Obj("LowerSide", s)));
			GameObject[] items, glow;
			// Each tab's arrays pair by index with its buttons and models; for example, the four
			// vehicles cost 0, 1500, 3000 and 5000. ShopList refills items and glow for each tab.
			GameObject view = ShopList(s, "Vehicles", 4, out items, out glow);
			shop.vehicle = new ObjectSelection.Vehicle
			{
				vehicleMesh = Objs("Vehicle", models, 4, false), vehicl_Price = new[] { 0, 1500, 3000, 5000 }, targetWatch = new[] { 1, 3, 5, 8 },
				scrollView = view, ButtonsList = items, Glow = glow, title = new[] { "Sedan", "Sports", "Monster", "Super" }, description = new string[4]
			};
			view = ShopList(s, "Guns", 5, out items, out glow);
			shop.guns = new ObjectSelection.Guns
			{
				gunsMesh = Objs("Gun", models, 5, false), gun_Price = new[] { 0, 500, 800, 1200, 2000 }, targetWatch = new[] { 1, 2, 3, 4, 6 },
				scrollView = view, ButtonsList = items, Glow = glow, title = new[] { "Pistol", "Uzi", "Shotgun", "Rifle", "Sniper" }, description = new string[5]
			};
			view = ShopList(s, "Characters", 4, out items, out glow);
			shop.charaters = new ObjectSelection.Charaters
			{
				charater_Mesh = Objs("Character", models, 4, false), charater_Price = new[] { 0, 1000, 2000, 4000 }, targetWatch = new[] { 1, 3, 5, 8 },
				scrollView = view, ButtonsList = items, Glow = glow, title = new[] { "Hero", "Ninja", "Agent", "Titan" }, description = new string[4]
			};
			view = ShopList(s, "Cash", 4, out items, out glow);
			// Cash prices are fractional amounts paired with rewards, from 0.99 for 5000 up to
			// 9.99 for 100000. The titles and descriptions are empty arrays.
			shop.inAppCash = new ObjectSelection.InAppMoney
			{
				cashModel = Objs("Cash", models, 4, false), cash_Price = new[] { 0.99f, 2.99f, 4.99f, 9.99f }, reward = new[] { 5000, 15000, 40000, 100000 },
				scrollView = view, ButtonsList = items, Glow = glow, title = new string[4], description = new string[4]
			};
			shop.packPannel = Obj("Packs", s, false);
			shop.packInAppBtn = Objs("Pack", shop.packPannel, 4);
			shop.pricePannel = Obj("Price", s);
			shop.g_priceText = Label("Value", shop.pricePannel);
			shop.buyPannel = Btn("Buy", s).gameObject;
			shop.equippedButton = Btn("Equip", s, false).gameObject;
			shop.moneyText = Label("Coins", s);
			// The error panel's image holds two labels and an Ok button with a label of its own.
			GameObject error = shop.errorPannel = Obj("Error", s, false), errorImage = Obj("Image", error);
			Label("Text (1)", errorImage);
			Label("Text", errorImage);
			Label("Text", Btn("Ok", errorImage).gameObject);

			GameObject ach = mm.achivement = Obj("Achievements", m, false);
			// The menu's AchievementManager lives on MainMenu's own object and uses the sidebar
			// badge, and its rows are built under Prefabs.
			AchievementManager am = m.AddComponent<AchievementManager>();
			am.achivementPannel = ach;
			am.achivementContainer = Obj("List", ach);
			am.money = Label("Coins", ach);
			am.notificationCircle = badge;
			am.notificationCircleText = Label("Count", badge);
			AchievementRows(am, prefabs);

			ShowAds_GT ads = Obj<ShowAds_GT>("Ads", menu);
			ads.simple = Obj("Simple", ads.gameObject, false);
			ads.rewarded = Obj("Rewarded", ads.gameObject, false);

			LevelLoader intro = Obj<LevelLoader>("Intro", menu);
			intro.timeline = Obj<PlayableDirector>("Timeline", intro.gameObject);
			intro.SkipButton = Btn("Skip", intro.gameObject).gameObject;
			// The intro loader and MainMenu share the loading panel and its bar, which starts
			// empty.
			intro.loadingPannel = mm.loadingScreen = Obj("Loading", intro.gameObject, false);
			intro.loagingBar = mm.loadingbar = Obj<Image>("Bar", intro.loadingPannel);
			intro.loagingBar.fillAmount = 0;
		}

		/// <summary>The loading panel an ad caller copies while it asks for an ad.</summary>
		static GameObject AdLoading(GameObject prefabs)
		{
			GameObject panel = Prefab("AdLoading", prefabs);
			// The panel carries a DestroyAdsLoadPannel and a Loading label.
			panel.AddComponent<DestroyAdsLoadPannel>();
			Label("Text", panel, "Loading...");
			return panel;
		}

		static void AddAdsCaller(GameObject go, AdsCallerGT.AdLocation location, GameObject loadingPanel)
		{
			AdsCallerGT ads = go.AddComponent<AdsCallerGT>();
			ads.adLocation = location;
			ads.AdLoadingPannel = loadingPanel;
		}

		/// <summary>A mode's level panel: its level buttons, hidden, over their locks; opened by its toggler.</summary>
		static void LevelPanel(GameObject modes, SoundManger sound, string name, LevelSelection.Mode mode, int count)
		{
			LevelSelection ls = Obj<LevelSelection>(name, modes, false);
			ls.gameObject.AddComponent<ActiveStateToggler>();
			ls.mode = mode;
			ls.modeSelection = modes;
			ls.soundmanager = sound;
			// Driving passes true where the other modes pass false, and it gets no locks. Every
			// other mode gets one lock per level, so chasing has five buttons and five locks.
			ls.levelButtons = Objs("Level", ls.gameObject, count, mode == LevelSelection.Mode.Driving);
			ls.locksImg = Objs("Lock", ls.gameObject, mode == LevelSelection.Mode.Driving ? 0 : count);
		}

		/// <summary>A shop tab's list: its item buttons, each with a glow.</summary>
		static GameObject ShopList(GameObject shop, string name, int count, out GameObject[] items, out GameObject[] glow)
		{
			GameObject view = Obj(name, shop, false);
			items = Enumerable.Range(0, count).Select(i => Btn("Item" + i, view).gameObject).ToArray();
			// glow[i] is the hidden Glow child of items[i], and the view itself starts hidden.
			glow = items.Select(i => Obj("Glow", i, false)).ToArray();
			return view;
		}

		/// <summary>"LoadingScene": loads the mode's scene after a second.</summary>
		static void BuildLoading()
		{
			// The loading scene holds only the LoadingScene script and a Loading label on the same
			// object.
			Label("Text", Obj<LoadingScene>("Loading").gameObject, "Loading...");
		}
	}
}
