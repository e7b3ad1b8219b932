/*
 * Drives the store's purchases and the interstitial ads through the menu, then checks what they
 * leave in PlayerPrefs, Data.Instance, AdsIds_GT.adsCount and the log. Every test begins with a
 * fresh start, so counts and saved values start from their first values. InAppPurchases runs each
 * purchase once with payment refused and again with StandInStore.Pays set. The ad tests count ads
 * across store visits and game ends, and Caller builds an ad caller while the game is running.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;
using static Tests.MenuTests;

namespace Tests
{
	/// <summary>In-app purchases and interstitial ads.</summary>
	public class StoreTests
	{
		/// <summary>
		/// The object stays inactive until adLocation and the loading panel are set, so Awake and
		/// OnEnable see these values rather than the defaults.
		/// </summary>
		static void Caller(AdsCallerGT.AdLocation at)
		{
			var go = new GameObject("Caller" + at);
			go.SetActive(false);
			AdsCallerGT c = go.AddComponent<AdsCallerGT>();
			c.adLocation = at;
			c.AdLoadingPannel = Play.Find("Prefabs/AdLoading");
			go.SetActive(true);
		}

		[Fact]
		public void InAppPurchases()
		{
			Play.Menu();
			var log = new List<string>();
			// The log is captured only from here, so the declined messages counted below come from
			// the store taps and not from startup.
			Debug.logger = log.Add;
			MyIAPManager_GT iap = Play.Get<MyIAPManager_GT>("MyIAPManager");
			Assert.Empty(iap.packlist);
			// The product lists are empty on reaching the menu and are filled only after this
			// wait: 4 cash, 4 pack and 1 gold product.
			Play.Wait(2.1f);
			Assert.Equal(new[] { 4, 4, 1 }, new[] { iap.cashList.Count, iap.packlist.Count, iap.goldList.Count });
			Menu("RemoveAds");
			Menu("BtnStore");
			Shop("UnlockAll");
			Shop("BtnInAppPack", 3);
			Shop("BtnClick", "btnInAppCash");
			Shop("Buy");
			// While payment is refused, exactly four purchases end declined, and the zero sum
			// shows that no remove-ads flag, player or coins were granted.
			Assert.Equal(4, log.Count(l => l.EndsWith("declined, unpaid")));
			Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds") + Data.Instance.GetPurchasedPlayer() + Data.Instance.GetCoins());
			Assert.False(Data.Instance.GetPack4());

			// From here payment succeeds, so each tap below grants its product.
			StandInStore.Pays = true;
			Menu("RemoveAds");
			Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
			Shop("UnlockAll");
			Assert.Equal(3, Data.Instance.GetPurchasedPlayer());
			Shop("InAppButton", 1);
			Shop("BtnInAppPack", 3);
			Assert.True(Data.Instance.GetPack4());
			Assert.False(Play.Find(S + "/Packs/Pack3").activeSelf);
			Assert.Equal(new[] { 0, 1, 2 }, Data.Instance.GetPurchaseVehicleList());
			Assert.Equal(new[] { 0, 1, 2, 3 }, Data.Instance.GetPurchaseCharacterList());
			Assert.Equal(new[] { 0, 1, 2, 3 }, Data.Instance.GetPurchaseGunsList());
			Assert.Equal(19000, Data.Instance.GetCoins());
			// Restoring is only checked by its logged failure, not by any change to saved data.
			Play.Tap("MyIAPManager", "MyIAPManager_GT", "RestorePurchases");
			Assert.Contains(log, l => l.StartsWith("RestorePurchases FAIL. Not supported"));
		}

		[Fact]
		public void Interstitials()
		{
			// Offline at launch: AppLovin's failed loads are retried once online.
			Play.Start(() => { PlayerPrefs.SetInt("AdsShow", 1); Application.internetReachability = NetworkReachability.NotReachable; });
			// Reachability comes back only after the offline start, so the loads that failed at
			// launch are the ones retried during this wait.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Play.Wait(3);
			Assert.Null(Scenes.Find("AdLoading(Clone)"));
			Menu("BtnStore");
			Assert.NotNull(Scenes.Find("AdLoading(Clone)"));
			Ping(() => AdsIds_GT.adsCount == 1);
			Assert.Equal(1, AdsIds_GT.adsCount);
			Assert.Null(Scenes.Find("AdLoading(Clone)"));
			// The test waits until nextResult reads Finished again and takes that as the sign that
			// leaving the store showed an ad that used the queued Skipped result.
			Advertisement.nextResult = ShowResult.Skipped;
			Menu("BtnStoreback");
			Ping(() => Advertisement.nextResult == ShowResult.Finished);
			Assert.Equal(ShowResult.Finished, Advertisement.nextResult);
			Play.Tap(M, "MainMenu", "GetCoins");
			Play.Tap("Menu/Ads", "ShowAds_GT", "ShowAppLovinRewarded");
			Play.Wait(0.1f);
			// GetCoins followed by the rewarded ad grants 100 coins and leaves adShowing set.
			Assert.Equal(100, Data.Instance.GetCoins());
			Assert.True(AppController_GT.adShowing);
		}

		/// <summary>The hero stays in the pool until the game-over panel shows.</summary>
		static void Drown()
		{
			// A single OnTriggerStay starts the drowning, then the loop polls at most 120 times
			// 0.1 s, about 12 seconds, for the game-over panel.
			Scenes.Trigger(Play.Find("Players/Player0"), "OnTriggerStay", Play.Find("City/Pool"));
			for (int i = 0; i < 120 && !Shown("GameUI/Panels/GameOver"); i++)
				Play.Wait(0.1f);
		}

		[Fact]
		public void AdsCountFromTheFirstGameEndAndStopForRemovedAdsButPauseStillStops()
		{
			// The first game end shows no loading panel but still counts ad 1 and sets AdsShow,
			// the second shows the panel and counts ad 2, and after RemoveAds the third adds
			// nothing.
			Play.Menu();
			Menu("BtOpenWorldMode");
			Play.Wait(0.1f);
			Drown();
			Assert.Null(Scenes.Find("AdLoading(Clone)"));
			Ping(() => AdsIds_GT.adsCount == 1);
			Assert.Equal(1, PlayerPrefs.GetInt("AdsShow"));
			Play.Wait(3);
			Drown();
			Assert.NotNull(Scenes.Find("AdLoading(Clone)"));
			Ping(() => AdsIds_GT.adsCount == 2);
			Assert.Equal(2, AdsIds_GT.adsCount);
			PlayerPrefs.SetInt("RemoveAds", 1);
			Play.Wait(3);
			Drown();
			Ping();
			Assert.Equal(2, AdsIds_GT.adsCount);
			// Even with ads removed, a caller at the Pause location still sets timeScale to 0.
			Caller(AdsCallerGT.AdLocation.Pause);
			Ping(() => Time.timeScale == 0);
			Assert.Equal(0, Time.timeScale);
		}
	}
}
