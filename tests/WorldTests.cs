/*
 * Plays the gameplay scene in each mode after a fresh start and the menu's taps. It checks
 * positions, active objects, HUD text and the GlobalConstant and Data.Instance values the game
 * writes. Begin is the shared entry: it applies saved values, taps the path a mode needs, and
 * polls until GameController exists, so each test starts from a newly loaded level. The tests then
 * move time with Play.Wait and fire triggers with Play.Enter, so the timings they assert are the
 * game's own timers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The gameplay scene's world: the open world, the modes' start and play.</summary>
	public class WorldTests
	{
		/// <summary>From the start through the menu's taps that pick the mode, level or vehicle type, to the gameplay scene.</summary>
		static void Begin(int mode, int level = 0, int type = 0, Action saved = null)
		{
			// Mode numbers as used here are 6 open world, 4 racing, 7 stunt, 2 mega ramp (type
			// picks the vehicle kind), 1 chase, and any other mode shooting. Modes 1, 3 and 7
			// first toggle their Levels object. For example, Begin(3, 1) toggles ShootingLevels,
			// taps BtnShootMode, then calls LevelBtnClick with 1.
			Play.Menu(saved);
			Play.Tap(Menu, "MainMenu", "BtnClick", "btnPlay");
			if (mode == 1 || mode == 3 || mode == 7)
				Play.Tap(Menu + "/Modes/" + (mode == 1 ? "Chase" : mode == 3 ? "Shooting" : "Stunt") + "Levels", "ActiveStateToggler", "ToggleActive");
			switch (mode)
			{
			case 6: Play.Tap(Menu, "MainMenu", "BtnClick", "BtOpenWorldMode"); break;
			case 4: Play.Tap(Menu, "MainMenu", "RaceingMode"); break;
			case 7: Play.Tap(Menu, "MainMenu", "StuntMode", level); break;
			case 2:
				Play.Tap(Menu, "MainMenu", "BtnClick", "BtnDriveMode");
				Play.Tap(Menu, "MainMenu", "MegaRampBtnClick", type);
				break;
			default:
				Play.Tap(Menu, "MainMenu", "BtnClick", mode == 1 ? "BtnChaseMode" : "BtnShootMode");
				Play.Tap(Menu, "MainMenu", "LevelBtnClick", level);
				break;
			}
			// The scene load is polled for at most 60 × 0.02 s = 1.2 s, and the assert fails the
			// test if GameController never appears. The extra 0.05 s lets the level run its first
			// frames.
			for (int i = 0; i < 60 && Host.Scenes.Find("GameController") == null; i++)
				Play.Wait(0.02f);
			Assert.NotNull(Host.Scenes.Find("GameController"));
			Play.Wait(0.05f);
		}

		const string Menu = "Menu/MainMenu";

		/// <summary>
		/// activeInHierarchy is used, so an object under a disabled parent reads as inactive.
		/// </summary>
		static bool Active(string path) { return Play.Find(path).activeInHierarchy; }

		static string Text(string path) { return Play.Get<Text>(path).text; }

		/// <summary>
		/// Gone goes through Host.Scenes.Find, which returns null for a destroyed or absent object,
		/// so it does not go through Play.Find.
		/// </summary>
		static bool Gone(string path) { return Host.Scenes.Find(path) == null; }

		/// <summary>
		/// MainPlayer is the walking character in the open world and the car in the driving modes,
		/// so Hero().name is the car's clone name there.
		/// </summary>
		static Transform Hero() { return GameController.Instance.MainPlayer; }

		[Fact]
		public void OpenWorldStartsTheChosenCharacterDressedAtTheStartWithItsCars()
		{
			// These values are saved before scene 0 loads: character 2, shirt 1 and a purchased
			// car list of [1].
			Begin(6, saved: () =>
			{
				Data.Instance.SetSelectedCharacter(2);
				Data.Instance.SetSelectedShirts(1);
				Data.Instance.SetPurchasedCarList(new[] { 1 });
			});
			// With no saved coins, the open world's grant alone shows 500.
			Assert.Equal("500", Text("GameUI/Panels/Money"));
			Assert.True(Active("Players/Player2"));
			Assert.False(Active("Players/Player0"));
			Assert.Equal(Play.Find("World/OpenWorld/PlayerStart").transform.position, Play.Find("Players/Player2").transform.position);
			Assert.True(Active("Players/Player2/Shirts/Shirt1"));
			Assert.False(Active("Players/Player2/Shirts/Shirt0"));
			Transform arrow = Play.Find("Players/Player2/Arrow").transform;
			Assert.True(Vector3.Angle(arrow.forward, Play.Find("World/OpenWorld/FirstPoint").transform.position - arrow.position) < 1);
			Assert.True(Active("World/OpenWorld/Vehicles/Car0"));
			Assert.True(Active("World/OpenWorld/AIControl"));
			// After 4.5 s the showroom matches the purchased list: car 1 is owned, so it gets an
			// EnterTrigger and no BuyPoint, while car 0 is not owned and gets the reverse.
			Play.Wait(4.5f);
			Assert.True(Active("World/OpenWorld/Showroom/Car0"));
			Assert.True(Active("World/OpenWorld/Showroom/Car1/EnterTrigger"));
			Assert.False(Active("World/OpenWorld/Showroom/BuyPoint1"));
			Assert.False(Active("World/OpenWorld/Showroom/Car0/EnterTrigger"));
			Assert.True(Active("World/OpenWorld/Showroom/BuyPoint0"));
		}

		[Fact]
		public void ShootingLevelShowsItsTargetsBulletsTimeAndKillsToReach()
		{
			// Shooting level 1 uses Targets1 with 4 children, a kill target of 4, 12 bullets and a
			// 35-second timer.
			Begin(3, 1);
			Assert.True(Active("World/Shooting/Targets1"));
			Assert.False(Active("World/Shooting/Targets0"));
			Assert.Equal(4, Play.Find("World/Shooting/Targets1").transform.childCount);
			Assert.Equal("4", Text("GameUI/TargetKill"));
			Assert.Equal(12, GlobalConstant.ammoCount);
			Assert.Equal("00:35", Text("World/Shooting/HUD/Timer"));
			Assert.True(Active("Player0(Clone)"));
			Assert.Equal(Play.Find("World/Shooting/Start1").transform.position, Play.Find("Player0(Clone)").transform.position);
			Assert.True(Active("MainCamera"));
		}

		// The ammo video, reward 6, refills by mode and resumes the game.
		[Theory]
		[InlineData(6, 0, 30)]
		[InlineData(3, 1, 3)]
		public void TheAmmoVideoRefillsByModeAndResumes(int mode, int level, int refill)
		{
			// watchVideo 6 picks the ammo reward, and timeScale 0 with AmmoOut shown stands for
			// the paused out-of-ammo state. The refill is 30 in the open world and 3 in shooting
			// level 1, and the reward also hides the panel and sets timeScale back to 1.
			Begin(mode, level);
			int ammo = GlobalConstant.ammoCount;
			Play.Find("GameUI/Panels/AmmoOut").SetActive(true);
			Time.timeScale = 0;
			GlobalConstant.watchVideo = 6;
			VideoAdsController.ShowRewardedAd();
			Play.Wait(0.1f);
			Assert.Equal(ammo + refill, GlobalConstant.ammoCount);
			Assert.False(Active("GameUI/Panels/AmmoOut"));
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void RaceCountsDownLetsTheCarsGoAndThePlayerFinishesFirstAlongTheCheckpoints()
		{
			Begin(4);
			Assert.False(Active("GameUI/Race"));
			// The race UI appears only after about 1.2 s. The counter then steps one value per
			// second, and the car stays kinematic until GO.
			Play.Wait(1.2f);
			Assert.True(Active("GameUI/Race"));
			Assert.True(Hero().GetComponent<Rigidbody>().isKinematic);
			foreach (string count in new[] { "2", "1", "GO" })
			{
				Play.Wait(1);
				Assert.Equal(count, Text("GameUI/Race/Counter"));
			}
			Transform rival = Play.Find("World/Racing/Opponents/AICar1").transform;
			Vector3 grid = rival.position;
			// Half a second after GO the counter is hidden, the player's car is released and the
			// rival has moved more than 3 units along z.
			Play.Wait(0.5f);
			Assert.False(Play.Get<Text>("GameUI/Race/Counter").enabled);
			Assert.False(Hero().GetComponent<Rigidbody>().isKinematic);
			Assert.True(rival.position.z > grid.z + 3);

			string car = Hero().name;
			// The 24 nodes are entered in order before the finish. Reaching the finish without
			// them fails, as CheckpointsMoveTheTargetToTheNextNodeAndFlagTheWrongWay shows.
			for (int i = 0; i < 24; i++)
				Play.Enter(car, "World/Racing/Track/Node" + i);
			Play.Enter(car, "World/Racing/Finish");
			Assert.True(GlobalConstant.isGameSuccess);
			Assert.False(Active("MainCamera"));
			Assert.True(Active(car + "/LastCamera"));
			Assert.Equal(1, GlobalConstant.playerRank);
			// The labels are sorted before comparing, so only the set of ranks is checked, not
			// which AI car holds which.
			Assert.Equal(new[] { "2nd", "3rd", "4th" }, Enumerable.Range(0, 3).Select(i => Text("World/Racing/Opponents/AICar" + i + "/Label/Rank")).OrderBy(t => t));
		}

		// The rules the world and the modes rest on.

		[Fact]
		public void OpenWorldGrantsFiveHundredCoinsOncePerProfile()
		{
			// A start at 120 coins shows 620, a grant of 500. After coins are set to 80, the next
			// open world shows 80, so the grant is not given a second time.
			Begin(6, saved: () => Data.Instance.SetCoins(120));
			Assert.Equal("620", Text("GameUI/Panels/Money"));
			Data.Instance.SetCoins(80);
			Play.Tap("GameUI/Loader", "SceneAndURLLoader", "SceneLoad", "MainMenu");
			Play.Tap(Menu, "MainMenu", "BtnClick", "PlayPrevious");
			Play.Wait(0.1f);
			Assert.Equal("80", Text("GameUI/Panels/Money"));
		}

		[Fact]
		public void PlayPreviousInATimedModeBringsThatModesWorldWithoutTheCity()
		{
			Play.Menu();
			Play.Tap(Menu, "MainMenu", "BtnClick", "BtnShootMode");
			// PlayPrevious after BtnShootMode but with no level chosen loads shooting level 0.
			Play.Tap(Menu, "MainMenu", "BtnClick", "PlayPrevious");
			var log = new System.Collections.Generic.List<string>();
			// The log is captured only after the taps, so the check covers just the errors logged
			// while the level loads.
			Debug.logger = log.Add;
			Play.Wait(3);
			Assert.True(Active("World/Shooting/Targets0"));
			Assert.True(Gone("City"));
			Assert.DoesNotContain(log, l => l.StartsWith("Error"));
		}

		[Fact]
		public void RLiftsTheStuckPlayerOnceInTwoSeconds()
		{
			Begin(6);
			Vector3 start = Hero().position;
			Play.Key(KeyCode.R);
			// Each accepted R lifts the hero by 5 up and 0.5 forward. The press at 1 s is ignored,
			// and the one at 2.1 s applies again, giving a total of 10 up and 1 forward.
			Assert.Equal(start + new Vector3(0, 5, 0.5f), Hero().position);
			Play.Wait(1);
			Play.Key(KeyCode.R);
			Assert.Equal(start + new Vector3(0, 5, 0.5f), Hero().position);
			Play.Wait(1.1f);
			Play.Key(KeyCode.R);
			Assert.Equal(start + new Vector3(0, 10, 1), Hero().position);
		}

		[Fact]
		public void CullingHidesTheSceneryThenShowsWhatIsNearThePlayer()
		{
			Begin(6);
			// At 2.5 s every renderer is still on. By 3.5 s the distant Building3 is hidden, while
			// the nearby Building0 and Car0 body stay on.
			Play.Wait(2.5f);
			Assert.True(Play.Get<MeshRenderer>("World/OpenWorld/Scenery/Building3").enabled);
			Play.Wait(1);
			Assert.False(Play.Get<MeshRenderer>("World/OpenWorld/Scenery/Building3").enabled);
			Assert.True(Play.Get<MeshRenderer>("World/OpenWorld/Scenery/Building0").enabled);
			Assert.True(Play.Get<MeshRenderer>("World/OpenWorld/Vehicles/Car0/Body").enabled);
			// Placing the hero 30 units from Building3 brings it back on within 0.1 s.
			Hero().position = Play.Find("World/OpenWorld/Scenery/Building3").transform.position + new Vector3(0, 0, 30);
			Play.Wait(0.1f);
			Assert.True(Play.Get<MeshRenderer>("World/OpenWorld/Scenery/Building3").enabled);
		}

		[Theory]
		[InlineData(1, 2, 0, "Chase", "Chase/Start2", "Car3(Clone)")]
		[InlineData(2, 0, 3, "MegaRamp", "MegaRamp/CarStart", "Car3(Clone)")]
		[InlineData(4, 0, 0, "Racing", "Racing/Start", "Car3(Clone)")]
		[InlineData(7, 3, 0, "Stunt", "Stunt/Start3", "Car3(Clone)")]
		public void EachModeStartsItsOwnWorldWithTheCarAtItsStartAndTheVehicleCameraTakesIt(int mode, int level, int type, string world, string start, string car)
		{
			// With vehicle 3 selected, every mode's hero is Car3(Clone) at its start's position
			// and rotation, and no HealthController stays under Players.
			Begin(mode, level, type, () => Data.Instance.SetSelectedVehicle(3));
			Assert.True(Active("World/" + world));
			Assert.False(Active("World/OpenWorld"));
			Assert.Empty(Play.Find("Players").GetComponentsInChildren<HealthController>());
			Assert.StartsWith(car, Hero().name);
			Assert.Equal(Play.Find("World/" + start).transform.position, Hero().position);
			Assert.Equal(Play.Find("World/" + start).transform.rotation, Hero().rotation);
			VehicleCamera cam = Play.Get<VehicleCamera>("MainCamera");
			Assert.True(cam.gameObject.activeInHierarchy);
			Assert.Same(Hero(), cam.target);
			Assert.Equal(7f, cam.distance);
			// The camera sits 7 behind the car, horizontally within 1 degree of the car's forward,
			// and 2.5 higher; the last assert compares to 3 decimal places.
			Vector3 behind = Hero().position - cam.transform.position;
			Assert.True(Vector3.Angle(Hero().forward, new Vector3(behind.x, 0, behind.z)) < 1);
			Assert.Equal(2.5f, -behind.y, 3);
		}

		[Fact]
		public void MegaRampBringsTheLastRampTruckAndFunnyVehicleToo()
		{
			var seen = new System.Collections.Generic.HashSet<string>();
			// Eight seeds alternate types 1 and 2 through 1 + seed % 2. Random.InitState runs
			// inside the saved step, before the scene picks its vehicle and complete scene.
			for (int seed = 0; seed < 8; seed++)
			{
				Begin(2, 0, 1 + seed % 2, () => UnityEngine.Random.InitState(seed));
				seen.UnionWith(new[] { Hero().name, GameController.Instance.CompleteScene.name });
			}
			// Subset takes seen as the superset here, so it checks that each of the three names
			// showed up in at least one run.
			Assert.Subset(seen, new System.Collections.Generic.HashSet<string> { "Ramp1(Clone)", "Truck1(Clone)", "Funny1(Clone)" });
		}

		[Fact]
		public void CheckpointsMoveTheTargetToTheNextNodeAndFlagTheWrongWay()
		{
			Begin(4);
			string car = Hero().name;
			InfoItem info = Hero().GetComponent<InfoItem>();
			Assert.Same(Play.Find("World/Racing/Track/Node0").transform, info.target);
			// The target starts at Node0, and after nodes 0 to 3 it is Node4.
			for (int i = 0; i < 4; i++)
				Play.Enter(car, "World/Racing/Track/Node" + i);
			Assert.Same(Play.Find("World/Racing/Track/Node4").transform, info.target);
			Assert.False(GlobalConstant.isWorngWay);
			// Entering Node1 (behind the target) and Node7 (ahead of it) both set the wrong-way
			// flag, while entering Node4, the target, clears it.
			Play.Enter(car, "World/Racing/Track/Node1");
			Assert.True(GlobalConstant.isWorngWay);
			Play.Enter(car, "World/Racing/Track/Node4");
			Assert.False(GlobalConstant.isWorngWay);
			Play.Enter(car, "World/Racing/Track/Node7");
			Assert.True(GlobalConstant.isWorngWay);
			// Since the lap was not completed in order, the finish brings no success and the main
			// camera stays on.
			Play.Enter(car, "World/Racing/Finish");
			Assert.False(GlobalConstant.isGameSuccess);
			Assert.True(Active("MainCamera"));
		}

		[Fact]
		public void TimeRunningOutEndsTheGameWhoseMessageTypesThenReloadsAFreshLevel()
		{
			Begin(3);
			var log = new System.Collections.Generic.List<string>();
			Debug.logger = log.Add;
			// Shooting level 0 runs 30 s: there is no game over at 29.5 s, and by 30.3 s the timer
			// reads 00:00.
			Play.Wait(29.5f);
			Assert.False(Active("GameUI/Panels/GameOver"));
			Play.Wait(0.8f);
			Assert.Equal("00:00", Text("World/Shooting/HUD/Timer"));
			Assert.True(GlobalConstant.isGameOver);
			Assert.True(Active("GameUI/Panels/GameOver"));
			// The message is typed out: at first only its first character is certain, and the full
			// text is there 0.6 s later.
			Assert.StartsWith("你", Text("GameUI/Panels/GameOver/Message"));
			Play.Wait(0.6f);
			Assert.Equal("你死了", Text("GameUI/Panels/GameOver/Message"));
			// About 2.2 s later the level reloads fresh, with the flag cleared, the panel hidden
			// and the timer back at 00:30.
			Play.Wait(2.2f);
			Assert.False(GlobalConstant.isGameOver);
			Assert.False(Active("GameUI/Panels/GameOver"));
			Assert.Equal("00:30", Text("World/Shooting/HUD/Timer"));
			Play.Wait(1);
			Assert.DoesNotContain(log, l => l.StartsWith("Error"));
		}

		[Fact]
		public void BlastingTheTargetCountOfBottlesWinsTheShootingLevel()
		{
			Begin(3);
			// Level 0 is won at three bottles. After two blasts there is no success yet, the first
			// bottle is destroyed and an Effect object exists.
			for (int i = 0; i < 2; i++)
				Play.Tap("World/Shooting/Targets0/Bottle" + i, "BottleEffectController", "BottleBlast");
			Assert.False(GlobalConstant.isGameSuccess);
			Assert.True(Gone("World/Shooting/Targets0/Bottle0"));
			Assert.True(Active("Effect"));
			Play.Tap("World/Shooting/Targets0/Bottle2", "BottleEffectController", "BottleBlast");
			Assert.True(GlobalConstant.isGameSuccess);
			Assert.Equal(3, GlobalConstant.totalKill);
			// The effect is gone after 4.1 s. Waiting another 27 s passes the 30-second timer, and
			// success prevents a game over.
			Play.Wait(4.1f);
			Assert.True(Gone("Effect"));
			Assert.True(Active("GameUI/Panels/GameSuccess"));
			Play.Wait(27);
			Assert.False(GlobalConstant.isGameOver || Active("GameUI/Panels/GameOver"));
			Play.Tap("GameUI/Loader", "SceneAndURLLoader", "SceneLoad", "MainMenu");
			// Back in the menu, winning level 0 has unlocked Level1 and nothing beyond it.
			Play.Tap(Menu + "/Modes/ShootingLevels", "ActiveStateToggler", "ToggleActive");
			Assert.True(Active(Menu + "/Modes/ShootingLevels/Level1"));
			Assert.False(Active(Menu + "/Modes/ShootingLevels/Level2"));
		}

		[Fact]
		public void ChaseFinishShowsThePointCameraAndWins()
		{
			// Chase level 4 is reachable only because the saved unlock is 4 beforehand.
			Begin(1, 4, saved: () => Data.Instance.SetUnlockLevelModeChase(4));
			Assert.True(Active("World/Chase/Finish4"));
			Assert.False(Active("World/Chase/Finish3"));
			// Here the trigger's owner is Finish4 and the other collider is the hero's Body.
			Play.Enter("World/Chase/Finish4", Hero().name + "/Body");
			Assert.True(Active("World/Chase/Finish4/PointCamera"));
			Assert.True(Active("World/Chase/Finish4/Particle"));
			Assert.False(Active("MainCamera"));
			Assert.True(GlobalConstant.isGameSuccess);
			// The unlock value stays at 4 after this win.
			Assert.Equal(4, Data.Instance.GetUnlockLevelModeChase());
		}

		[Fact]
		public void MegaRampWinsTwentySecondsAfterTheVehicleReachesTheFinish()
		{
			Begin(2, 0, 1);
			Play.Enter(GameController.Instance.CompleteScene.name + "/FinishPoint", Hero().name + "/Body");
			// Success comes 20 s after the finish trigger: not yet at 19.5 s, but by 20.1 s.
			Play.Wait(19.5f);
			Assert.False(GlobalConstant.isGameSuccess);
			Play.Wait(0.6f);
			Assert.True(GlobalConstant.isGameSuccess);
		}

		[Fact]
		public void StuntSwitchShowsTheNextSectionAndTheManWithWatermelonsClapsAtTheWin()
		{
			Begin(7);
			string level = "World/Stunt/Level0/";
			Assert.False(Active("World/Stunt/Level1"));
			// The man's Effect0 turns on between 2.9 s and 3.1 s. Half a second later Watermelon2
			// is shown while Watermelon0 stays off.
			Play.Wait(2.9f);
			Assert.False(Active(level + "Crowd/Man/Effect0"));
			Play.Wait(0.2f);
			Assert.True(Active(level + "Crowd/Man/Effect0"));
			Assert.False(Active(level + "Crowd/Man/Watermelon0"));
			Play.Wait(0.5f);
			Assert.True(Active(level + "Crowd/Man/Watermelon2"));
			// The switch hides Section0 and shows Section1's finish.
			Play.Enter(level + "Section0/Switch", Hero().name);
			Assert.False(Active(level + "Section0"));
			Assert.True(Active(level + "Section1/Finish"));
			// The finish makes the man clap, shows the point camera and raises the stunt unlock to
			// 1.
			Play.Enter(level + "Section1/Finish", Hero().name + "/Body");
			Assert.True(Play.Get<Animator>(level + "Crowd/Man").GetBool("clap"));
			Assert.True(Active(level + "Section1/Finish/PointCamera"));
			Assert.Equal(1, Data.Instance.GetUnlockLevelModeStunt());
		}

		[Fact]
		public void TheManLosingHisWatermelonsDropsThemOnceAndTheFailPopupFollows()
		{
			Begin(7);
			activateOBjects man = Play.Get<activateOBjects>("World/Stunt/Level0/Crowd/Man");
			// Setting isAlive to false starts the drop.
			man.isAlive = false;
			Play.Wait(1);
			// Single checks that each watermelon got exactly one Rigidbody over the second, so the
			// drop runs once and not every frame. The first watermelon is unparented.
			Assert.All(man.WatermelonObjects, w => Assert.Single(w.GetComponents<Rigidbody>()));
			Assert.Null(man.WatermelonObjects[0].transform.parent);
			Play.Wait(3.1f);
			// The fail popup is active about 4.1 s after the drop began.
			Assert.True(man.Missionfail.activeSelf);
		}

	}
}
