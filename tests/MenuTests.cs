/*
 * Exercises the launch splash, the main menu and its settings, modes and level loading, the menu
 * store, rewarded videos and achievements. Each fact starts from Play.Start or Play.Menu, seeding
 * saved data through the action passed in. It taps buttons by component and method name and
 * asserts on UI text, active objects, scene indices and Data.Instance. The constants and helpers
 * are internal so other test classes can reuse them. Reload goes back to the menu through the
 * pause menu's loader, so the menu's Start builds its state again from saved data.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Launch, main menu, modes, shop, rewarded videos, achievements.</summary>
	public class MenuTests
	{
		/// <summary>
		/// M is the main menu object, S is its store and V is the video store in the open world.
		/// </summary>
		internal const string M = "Menu/MainMenu", S = "Menu/MainMenu/Store", V = "Stores/VideoStore";

		internal static string Text(string path) { return Play.Get<Text>(path).text; }
		internal static bool Shown(string path) { return Play.Find(path).activeInHierarchy; }
		/// <summary>
		/// In these tests build index 0 is the splash, 1 the menu, 2 the open world and 3 the chase
		/// scene.
		/// </summary>
		internal static int Scene() { return SceneManager.GetActiveScene().buildIndex; }
		/// <summary>
		/// Menu sends a button name to MainMenu.BtnClick, and Shop calls the named ObjectSelection
		/// method on the store with an optional argument.
		/// </summary>
		internal static void Menu(string button) { Play.Tap(M, "MainMenu", "BtnClick", button); }
		internal static void Shop(string method, object arg = null) { Play.Tap(S, "ObjectSelection", method, arg); }
		/// <summary>Back to the menu through the pause menu's loader: the menu's Start runs again.</summary>
		static void Reload() { Play.Tap("MenuUI(Clone)", "SceneAndURLLoader", "SceneLoad", "MainMenu"); Play.Wait(0.1f); }

		/// <summary>Runs frames until done, or for half a second of real time: the connection check pings for real.</summary>
		internal static void Ping(Func<bool> done = null)
		{
			// After 0.4 s of frames, the loop steps 0.1 s at a time against a real Stopwatch.
			// Without done it stops at 500 ms; with done it stops when done returns true or at
			// 5000 ms.
			Play.Wait(0.4f);
			for (var t = Stopwatch.StartNew(); t.ElapsedMilliseconds < (done == null ? 500 : 5000) && (done == null || !done());)
				Play.Wait(0.1f);
		}

		[Fact]
		public void Launch()
		{
			// The memory size is set before launch. With 2000, quality level 1 is chosen and kept
			// into the menu, where checkbox 1 is lit.
			Play.Start(() => SystemInfo.systemMemorySize = 2000);
			Assert.Equal(0, Scene());
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			Assert.Equal(ItemType.UnlockAll, MyIAPManager_GT.purchaseIDController[6].itemType);
			Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, AdsIds_GT.appId);
			Assert.NotNull(AdMob_GT.interstitialID);
			// The splash holds scene 0 for at least 1.5 s and has moved to scene 1 by 2.5 s.
			Play.Wait(1.5f);
			Assert.Equal(0, Scene());
			Play.Wait(1f);
			Assert.Equal(1, Scene());
			// These objects are still active after the switch to the menu, as is the pause menu.
			foreach (string kept in new[] { "MyIAPManager", "InAppsData", "Lovin", "InternetCheck" })
				Assert.True(Shown(kept));
			Assert.True(Shown("MenuUI(Clone)/PauseMenu"));
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			Assert.True(Play.Get<MainMenu>(M).checkBoxImage[1].activeSelf);
		}

		[Fact]
		public void TheSplashLoadsTheSceneItIsSetTo()
		{
			Play.Start();
			// The splash's target is changed after start, and 2.1 s later scene 3 is active.
			Play.Get<SceneSwitch_GT>("Splash").scene = 3;
			Play.Wait(2.1f);
			Assert.Equal(3, Scene());
		}

		[Fact]
		public void MainMenuAndSettings()
		{
			// The save holds 120 coins, quality 2, 40 ammo and guns 0 and 1, so the top bar shows
			// 120 and only checkbox 2 is lit.
			Play.Menu(() => { Data.Instance.SetCoins(120); Data.Instance.SetQuailty(2); Data.Instance.SetAmmo(40); Data.Instance.SetPurchaseGunsList(new[] { 0, 1 }); });
			MainMenu mm = Play.Get<MainMenu>(M);
			Assert.Equal("120", Text(M + "/Home/MainMenuPannel/TopBar/Coins"));
			Assert.Equal("你确定要退出游戏吗？", Text(M + "/Exit/Dialog/Detail"));
			Assert.False(Shown(M + "/Home/PlayBtn") || Shown(M + "/Home/MainMenuPannel/Sidebar/RemoveAds"));
			Assert.Equal(new[] { false, false, true }, mm.checkBoxImage.Select(c => c.activeSelf));
			var log = new System.Collections.Generic.List<string>();
			// Debug output is captured, so the rate button's call into YAdsController.FeedBack
			// shows up as its one log line.
			UnityEngine.Debug.logger = log.Add;
			Play.Click(M + "/Home/MainMenuPannel/Sidebar/RateUs");
			Assert.Equal(new[] { "YAdsController.FeedBack" }, log);
			// Settings replaces the home panel, and LowQuality lights checkbox 0 alone. The volume
			// slider reaches AudioListener.volume after one frame step.
			Menu("btnSetting");
			Assert.True(Shown(M + "/Settings"));
			Assert.False(Shown(M + "/Home/MainMenuPannel"));
			Menu("LowQuality");
			Assert.Equal(new[] { true, false, false }, mm.checkBoxImage.Select(c => c.activeSelf));
			Play.Get<Slider>(M + "/Settings/Volume").value = 0.25f;
			Play.Wait(0.1f);
			Assert.Equal(0.25f, AudioListener.volume);
			Menu("btnBackSetting");
			Assert.False(Shown(M + "/Settings"));
			Assert.True(Shown(M + "/Home/MainMenuPannel"));
			// Coins changed while the menu is open reach the top bar within 0.1 s.
			Data.Instance.SetCoins(300);
			Play.Wait(0.1f);
			Assert.Equal("300", Text(M + "/Home/MainMenuPannel/TopBar/Coins"));

			// After the reload the low quality choice applies as level 0, and checkbox 0 is lit.
			Reload();
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.True(Play.Get<MainMenu>(M).checkBoxImage[0].activeSelf);
			// btnYes zeroes coins and ammo, leaves only gun 0 owned and shows the store.
			Menu("btnYes");
			Assert.Equal(0, Data.Instance.GetCoins() + Data.Instance.getAmmo());
			Assert.Equal(new[] { 0 }, Data.Instance.GetPurchaseGunsList());
			Assert.True(Shown(S));
			Play.Click(M + "/Home/MainMenuPannel/TopBar/Exite");
			Assert.True(EngineHost.quitRequested);
		}

		[Fact]
		public void ModesLevelsAndLoading()
		{
			// A saved chase unlock of 2 shows levels 0 to 2 and locks 3 and 4.
			Play.Menu(() => Data.Instance.SetUnlockLevelModeChase(2));
			Menu("btnPlay");
			Assert.False(Shown(M + "/Home"));
			Play.Tap(M + "/Modes/ChaseLevels", "ActiveStateToggler", "ToggleActive");
			LevelSelection chase = Play.Get<LevelSelection>(M + "/Modes/ChaseLevels");
			Assert.Equal(new[] { true, true, true, false, false }, chase.levelButtons.Select(b => b.activeSelf));
			Assert.Equal(new[] { false, false, false, true, true }, chase.locksImg.Select(b => b.activeSelf));
			Menu("BtnStuntMode");
			Menu("BtnStore");
			Menu("BtnStoreback");
			Assert.False(Shown(S));
			Menu("BtnChaseMode");
			// Chase level 2 goes through LoadingScene with Mode 1 and level 2. It reaches scene 3
			// by 0.9 s and that scene is named Chasing 0.2 s later.
			Play.Tap(M, "MainMenu", "LevelBtnClick", 2);
			Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
			Assert.Equal(1, GlobalConstant.Mode);
			Assert.Equal(2, GlobalConstant.currentLevel);
			Play.Wait(0.9f);
			Assert.Equal(3, Scene());
			Play.Wait(0.2f);
			Assert.Equal("Chasing", SceneManager.GetActiveScene().name);

			// The intro's LevelLoader shows a bar between 0.2 and 0.5 after one second. By three
			// seconds it has loaded the open world and recorded the first run as 1.
			Play.Menu();
			Play.Tap("Menu/Intro", "LevelLoader", "LoadScene");
			Play.Wait(1);
			Assert.True(Shown("Menu/Intro/Loading"));
			Assert.InRange(Play.Get<Image>("Menu/Intro/Loading/Bar").fillAmount, 0.2f, 0.5f);
			Play.Wait(2);
			Assert.Equal(2, Scene());
			Assert.Equal(1, Data.Instance.GetFirestTimeRun());
			Assert.True(Shown("World/OpenWorld"));
		}

		[Fact]
		public void ShopBuyEquipAndWatch()
		{
			// With 4000 coins, vehicle 2 costs 3000 (leaving 1000) and character 1 takes the
			// remaining 1000 (leaving 0).
			Play.Menu(() => Data.Instance.SetCoins(4000));
			Menu("BtnStore");
			Assert.True(Shown(S));
			Assert.False(Shown(M + "/Home"));
			Assert.Equal("Selected", Text(S + "/Price/Value"));
			Shop("VehicleSelectBtn", 2);
			Assert.Equal("3000", Text(S + "/Price/Value"));
			Shop("Buy");
			Assert.Equal(1000, Data.Instance.GetCoins());
			Assert.Equal("1000", Text(S + "/Coins"));
			Assert.Contains(2, Data.Instance.GetPurchaseVehicleList());
			Assert.Equal("Unlocked", Text(S + "/Price/Value"));
			Shop("Equipped");
			Assert.Equal(2, Data.Instance.GetSelectedVehicle());
			Assert.Equal("Selected", Text(S + "/Price/Value"));
			Shop("BtnClick", "btnCharacter");
			Shop("CharaterSelectBtn", 1);
			Shop("Buy");
			Assert.Equal(0, Data.Instance.GetCoins());
			Assert.Contains(1, Data.Instance.GetPurchaseCharacterList());
			Assert.False(Shown(S + "/Error"));
			// With 0 coins, buying gun 1 shows Error. The gun is owned after the second video, not
			// the first.
			Shop("BtnClick", "btnGuns");
			Shop("GunSelectBtn", 1);
			Shop("Buy");
			Assert.True(Shown(S + "/Error"));
			Assert.DoesNotContain(1, Data.Instance.GetPurchaseGunsList());
			Shop("WatchVideoBtn");
			Play.Wait(0.1f);
			Assert.DoesNotContain(1, Data.Instance.GetPurchaseGunsList());
			Shop("WatchVideoBtn");
			Play.Wait(0.1f);
			Assert.Contains(1, Data.Instance.GetPurchaseGunsList());
			// BtnWatchVideo adds 50 to the empty balance.
			Shop("BtnWatchVideo");
			Play.Wait(0.1f);
			Assert.Equal(50, Data.Instance.GetCoins());
			Assert.Equal("50", Text(S + "/Coins"));
			// The pack and cash tabs each show their panel, the cash tab shows its price text, and
			// the car tab hides the cash panel.
			Shop("BtnClick", "btnInAppPack");
			Assert.True(Shown(S + "/Packs"));
			Shop("BtnClick", "btnInAppCash");
			Assert.True(Shown(S + "/Cash"));
			Assert.Equal("$0.99", Text(S + "/Price/Value"));
			Shop("BtnClick", "btnCar");
			Assert.False(Shown(S + "/Cash"));
			Menu("BtnStoreback");
			Assert.True(Shown(M + "/Home"));
			Assert.False(Shown(S));
		}

		[Fact]
		public void RewardedVideos()
		{
			Play.Menu();
			// GetCoins followed by the rewarded ad gives the first 100 coins.
			Play.Tap(M, "MainMenu", "GetCoins");
			Play.Tap("Menu/Ads", "ShowAds_GT", "ShowRewardedAd");
			Play.Wait(0.1f);
			Assert.Equal(100, Data.Instance.GetCoins());
			Menu("BtOpenWorldMode");
			Play.Wait(0.1f);
			// The video panel pauses time. Successive watc1 taps take Offer0's count to 1 and then
			// 0, while the balance reads 600 and then 700.
			Play.Tap(V, "WatchVideoStore", "BtnClick", "BtnWatchVideoPannel");
			Assert.Equal(0, Time.timeScale);
			Assert.True(Shown(V + "/Panel"));
			Play.Tap(V, "WatchVideoStore", "BtnClick", "watc1");
			Play.Wait(0.1f);
			Assert.Equal("1", Text(V + "/Panel/Offer0/Count"));
			Assert.Equal(600, Data.Instance.GetCoins());
			Play.Tap(V, "WatchVideoStore", "BtnClick", "watc1");
			Play.Wait(0.1f);
			Assert.Equal("0", Text(V + "/Panel/Offer0/Count"));
			Assert.Equal(700, Data.Instance.GetCoins());
			Assert.Equal("700", Text("GameUI/Panels/Money"));
			// Offline, watc2 shows Error. Cancel resumes time, hides the panel and restores the
			// controls.
			Application.internetReachability = NetworkReachability.NotReachable;
			Play.Tap(V, "WatchVideoStore", "BtnClick", "watc2");
			Assert.True(Shown(V + "/Panel/Error"));
			Play.Tap(V, "WatchVideoStore", "BtnClick", "btnCancel");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Shown(V + "/Panel"));
			Assert.True(Shown("GameUI/Controls"));
		}

		[Fact]
		public void Achievements()
		{
			// The save holds 5 coins, 40 kills and 10 deaths. Deaths is complete, so its claim
			// button, complete icon and a badge of 1 show, while kills is not complete.
			Play.Menu(() =>
			{
				Data.Instance.SetCoins(5);
				Data.Instance.SetAchievementProgressData("KILL 100 PEOPLE", 40);
				Data.Instance.SetAchievementProgressData("DIE 10 TIME", 10);
			});
			AchievementManager am = Play.Get<AchievementManager>(M);
			AchievementItem kills = am.achivementList[0], deaths = am.achivementList[1], gym = am.achivementList[3];
			// The list has one row per achievement.
			Assert.Equal(am.Achievements.Length, Play.Find(M + "/Achievements/List").transform.childCount);
			Assert.Equal("DIE 10 TIME", deaths.name.text);
			Assert.True(deaths.claimBtn.activeSelf);
			Assert.False(kills.claimBtn.activeSelf);
			Assert.Same(am.Achievements[1].IconComplete, deaths.image.sprite);
			Assert.Equal("1", Text(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge/Count"));
			// One more kill makes 41, which shows as a fill of 0.41.
			AchievementUpdater.Instance.Add("KILL 100 PEOPLE", 1);
			Menu("BtnAchivement");
			Assert.True(Shown(M + "/Achievements"));
			Assert.Equal(0.41f, kills.progressSlider.fillAmount, 3);
			// Claiming the finished death achievement pays 200, from 5 to 205, and hides both its
			// button and the badge.
			Commands.Call(deaths.gameObject, "AchievementItem", "ClaimBtn", null);
			Assert.Equal(205, Data.Instance.GetCoins());
			Assert.Equal("205", Text(M + "/Achievements/Coins"));
			Assert.False(deaths.claimBtn.activeSelf);
			Assert.False(Play.Find(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge").activeSelf);
			// GO TO FITNESS at 1 is complete, with full fill and the complete icon, and its claim
			// brings the badge back.
			AchievementUpdater.Instance.Add("GO TO FITNESS", 1);
			Play.Wait(0.1f);
			Assert.Equal(1f, gym.progressSlider.fillAmount);
			Assert.Same(am.Achievements[3].IconComplete, gym.image.sprite);
			Assert.True(gym.claimBtn.activeSelf);
			Assert.True(Play.Find(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge").activeSelf);
		}

		[Fact]
		public void ShopOwnsACharacterOnTheVideoThatReachesItsTarget()
		{
			Play.Menu();
			Menu("BtnStore");
			Shop("BtnClick", "btnCharacter");
			Shop("CharaterSelectBtn", 1);
			// Character 1 needs three videos: it is not owned before each of the three watches,
			// and is owned after the third.
			for (int i = 1; i <= 3; i++)
			{
				Assert.DoesNotContain(1, Data.Instance.GetPurchaseCharacterList());
				Shop("WatchVideoBtn");
				Play.Wait(0.1f);
			}
			Assert.Contains(1, Data.Instance.GetPurchaseCharacterList());
			Shop("CharaterSelectBtn", 1);
			Assert.Equal("Unlocked", Text(S + "/Price/Value"));
			// Offline, WatchVideoBtn shows Error instead of playing.
			Application.internetReachability = NetworkReachability.NotReachable;
			Shop("WatchVideoBtn");
			Assert.True(Shown(S + "/Error"));
		}

		[Fact]
		public void BadgeCountsFinishedUnclaimedAchievementsOnEveryVisit()
		{
			// Three achievements are set to 1, the dance claim is stored under its "is"-prefixed
			// key, and DIE 10 TIME is one short at 9. That leaves drowning and fitness finished
			// and unclaimed, so the badge reads 2.
			Play.Menu(() =>
			{
				foreach (string done in new[] { "DIE BY DROWNING", "GO TO FITNESS", "GO FOR DANCE" })
					Data.Instance.SetAchievementProgressData(done, 1);
				Data.Instance.SetAchievemenClaim("isGO FOR DANCE", true);
				Data.Instance.SetAchievementProgressData("DIE 10 TIME", 9);
			});
			Assert.Equal("2", Text(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge/Count"));
			// The count is rebuilt on reload and still reads 2.
			Reload();
			Assert.Equal("2", Text(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge/Count"));
			// Claiming the item at index 2 drops the count to 1.
			Commands.Call(Play.Get<AchievementManager>(M).achivementList[2].gameObject, "AchievementItem", "ClaimBtn", null);
			Assert.Equal("1", Text(M + "/Home/MainMenuPannel/Sidebar/Achievements/Badge/Count"));
		}
	}
}
