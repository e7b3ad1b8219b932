/*
 * Drives the open-world scene through the Host harness and checks fights, health, pickups, stores,
 * the rope, magic, story points and small helper components. Each fact goes from launch through
 * the main menu's open world button. It then sends key presses, input axes, trigger and collision
 * messages and button taps, and lets simulated time pass. Finally it asserts on scene objects, on
 * Data.Instance's saved values and on GlobalConstant flags. The private helpers share the Me and
 * Fighter paths, and Coins seeds the save before the menu opens. The coin totals follow from a 500
 * welcome grant, since the first story point's 200 on top of it gives the 700 seen after the
 * opening dialogue.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The city in the open world: fights and people, health and pickups, stores, rope and magic, story points, small helpers.</summary>
	public class CityTests
	{
		/// <summary>
		/// Me is the player's character and Fighter is the person who fights back. Every path in
		/// this class is a scene hierarchy path resolved by Play.Find or Scenes.Find.
		/// </summary>
		const string Me = "Players/Player0", Fighter = "City/People/Fighter";

		/// <summary>From the start through the menu to the open world, as a player goes; the player's character.</summary>
		static GameObject Begin(Action saved = null)
		{
			// The saved action runs against Data.Instance before the menu opens, which is how
			// Coins gives a test its starting balance.
			Play.Menu(saved);
			Play.Tap("Menu/MainMenu", "MainMenu", "BtnClick", "BtOpenWorldMode");
			// A tenth of a second lets the open world load, so GameController.Instance has a
			// MainPlayer to return.
			Play.Wait(0.1f);
			return GameController.Instance.MainPlayer.gameObject;
		}

		/// <summary>
		/// The trigger message is called directly on the object at path, with other as the
		/// collider. The 0.05 s that follows lets whatever the handler starts take effect; Exit
		/// below does the same with OnTriggerExit.
		/// </summary>
		static void Stay(string path, string other) { Scenes.Trigger(Play.Find(path), "OnTriggerStay", Play.Find(other)); Play.Wait(0.05f); }

		static void Exit(string path, string other) { Scenes.Trigger(Play.Find(path), "OnTriggerExit", Play.Find(other)); Play.Wait(0.05f); }

		/// <summary>Saved coins, the open world's welcome grant already received.</summary>
		static Action Coins(int coins) { return () => { Data.Instance.SetMoneyReceivedOneTime(true); Data.Instance.SetCoins(coins); }; }

		/// <summary>Goes along the story from its first point through these, closing each dialogue.</summary>
		static void Story(params string[] points)
		{
			// The story always begins at FirstPoint, so callers name only the later points.
			// Entering each point with Me's collider starts its dialogue.
			foreach (string point in new[] { "World/OpenWorld/FirstPoint" }.Concat(points))
			{
				Play.Enter(point, Me);
				// While the guide's panel is open, each sentence gets two seconds before Continue
				// is pressed. The loop ends once the last Continue closes the panel.
				while (Active("Story/Guide/Panel"))
				{
					Play.Wait(2);
					Play.Tap("Story/Guide", "GuidController", "ContinueButton");
				}
			}
		}

		/// <summary>
		/// This is a person's StatusInGame health; the player's own health is
		/// GlobalConstant.playerHealth.
		/// </summary>
		static float Hp(string path) { return Play.Get<StatusInGame>(path).hp; }

		static bool Active(string path) { return Play.Find(path).activeInHierarchy; }

		static float Progress(string achievement) { return Data.Instance.GetAchievementProgressData(achievement); }

		/// <summary>
		/// Only spawned bags carry the (Clone) suffix, so the placed City/MoneyBag is never counted
		/// here.
		/// </summary>
		static GameObject[] Bags() { return EngineHost.Objects().Where(g => g.name == "MoneyBag(Clone)").ToArray(); }

		/// <summary>
		/// This is the HUD coin text; tests compare it with Data.Instance.GetCoins to show the
		/// display follows the balance.
		/// </summary>
		static string Money() { return Play.Get<Text>("GameUI/Panels/Money").text; }

		[Fact]
		public void PunchesAndKicksCostHpAndTheDeadDropAMoneyBag()
		{
			Begin();
			// The walker's starting point is kept so the last assertion can show the fight drives
			// it more than five units away.
			Vector3 walker = Play.Find("City/People/Walker").transform.position;
			// X followed by the hand's trigger entering the fighter is a punch. One punch takes
			// the fighter from 100 to 95 hp and brings out its weapon.
			Play.Key(KeyCode.X);
			Play.Enter(Fighter, Me + "/Hand");
			Assert.Equal(95, Hp(Fighter));
			Assert.True(Active(Fighter + "/Weapon"));
			// The wait lets the punch finish before the kicks begin.
			Play.Wait(1.5f);
			// Five kicks, each Z plus the foot's trigger one second apart, are enough to kill the
			// fighter, which leaves exactly one spawned bag.
			for (int i = 0; i < 5; i++)
			{
				Play.Key(KeyCode.Z);
				Play.Enter(Fighter, Me + "/Foot");
				Play.Wait(1);
			}
			GameObject bag = Assert.Single(Bags());
			// Four more seconds pass, and by then the dead fighter has been removed from the
			// scene.
			Play.Wait(4);
			Assert.Null(Scenes.Find(Fighter));
			// The bag is picked up by sending OnTriggerEnter to the player with the bag as the
			// other collider.
			Scenes.Trigger(Play.Find(Me), "OnTriggerEnter", bag);
			Play.Wait(0.1f);
			// The 500 grant plus a bag worth 20, 30 or 40 gives 520, 530 or 540. Once taken, the
			// bag is gone.
			Assert.Contains(Data.Instance.GetCoins(), new[] { 520, 530, 540 });
			Assert.Equal(Data.Instance.GetCoins() + "", Money());
			Assert.Empty(Bags());
			Assert.True(Vector3.Distance(walker, Play.Find("City/People/Walker").transform.position) > 5);
		}

		[Fact]
		public void HitsBagsWaterAndThePoolDecideThePlayersHealth()
		{
			Begin();
			Play.Key(KeyCode.X);
			Play.Enter(Fighter, Me + "/Hand");
			// The fighter's hand entering the player takes one point, from 100 to 99.
			Play.Enter(Me, Fighter + "/Hand");
			Assert.Equal(99, GlobalConstant.playerHealth);
			// The health bag refills the player to 100 and is destroyed when taken.
			Play.Enter(Me, "City/HealthBag");
			Assert.Equal(100, GlobalConstant.playerHealth);
			Assert.Null(Scenes.Find("City/HealthBag"));
			// The placed money bag adds the same 20 to 40 as a dropped one, on top of the 500
			// grant.
			Play.Enter(Me, "City/MoneyBag");
			Assert.Contains(Data.Instance.GetCoins(), new[] { 520, 530, 540 });
			Assert.Equal(Data.Instance.GetCoins() + "", Money());
			Play.Enter(Me, "City/Pool/Water");
			Assert.True(GlobalConstant.isWalkOnWater);
			// A single OnTriggerStay starts drowning. The game is not over at 9.5 s but is over at
			// 10.5 s, so drowning takes about ten seconds.
			Stay(Me, "City/Pool");
			Play.Wait(9.5f);
			Assert.False(GlobalConstant.isGameOver);
			Play.Wait(1);
			Assert.True(GlobalConstant.isGameOver);
			// Drowning plays the isDead animation, shows the game-over panel and counts one toward
			// each death achievement.
			Assert.True(Play.Get<Animator>(Me).GetBool("isDead"));
			Assert.True(Active("GameUI/Panels/GameOver"));
			Assert.Equal(1, Progress("DIE BY DROWNING"));
			Assert.Equal(1, Progress("DIE 10 TIME"));
		}

		[Fact]
		public void StoresSellAmmoGunsAndCars()
		{
			// 3000 saved coins with the grant already taken leave only the story's 200 to add, so
			// the store shows 3200.
			Begin(Coins(3000));
			const string shop = "Stores/InGameStore", guns = "Stores/GunShop/Menu";
			Story(); // its 200 coins come after the store read the coins
			// Health under 100 lets btnHealth sell. It costs 50, from 3200 to 3150, on the store
			// label and the HUD alike.
			GlobalConstant.playerHealth = 50;
			Play.Tap(shop, "GamePlayStore", "BtnClick", "btnInGamePannel");
			// Opening the store pauses time and hides the game controls until btnCancel restores
			// both.
			Assert.Equal(0, Time.timeScale);
			Assert.True(Active(shop + "/Panel"));
			Assert.False(Active("GameUI/Controls"));
			Assert.Equal("3200", Play.Get<Text>(shop + "/Panel/Money").text);
			Play.Tap(shop, "GamePlayStore", "BtnClick", "btnHealth");
			Assert.Equal("3150", Play.Get<Text>(shop + "/Panel/Money").text);
			Assert.Equal("3150", Money());
			// Item 1 costs 250 (3150 to 2900), sets the ammo label to 120 and shows the Purchased
			// panel.
			Play.Tap(shop, "GamePlayStore", "itemBtnClick", 1);
			Assert.Equal("2900", Play.Get<Text>(shop + "/Panel/Money").text);
			Assert.Equal("120", Play.Get<Text>(shop + "/Panel/Ammo").text);
			Assert.True(Active(shop + "/Panel/Purchased"));
			// The Full health item shows the HealthFull panel and takes nothing, so the balance
			// stays 2900.
			Play.Tap(shop, "GamePlayStore", "HealthitemBtnClick", "Full");
			Assert.True(Active(shop + "/Panel/HealthFull"));
			Assert.Equal(2900, Data.Instance.GetCoins());
			Play.Tap(shop, "GamePlayStore", "BtnClick", "btnCancel");
			Assert.Equal(1, Time.timeScale);
			Assert.True(Active("GameUI/Controls"));

			// The gun shop opens on an owned gun with Buy hidden. nextButton moves to gun 1,
			// priced 500.
			Play.Click("Stores/GunShop/Open");
			Assert.True(Active(guns));
			Assert.False(Active(guns + "/Buy"));
			Play.Tap(guns, "Store", "nextButton");
			Assert.Equal("500", Play.Get<Text>(guns + "/Price/Text").text);
			// Buying gun 1 leaves 2400 and adds it to both the saved list and the player's
			// WeaponController list, after which Buy hides again.
			Play.Tap(guns, "Store", "Buy");
			Assert.Equal("2400", Money());
			Assert.Equal(new[] { 0, 1 }, Data.Instance.GetPurchaseGunsList());
			Assert.Equal(new[] { 0, 1 }, Play.Get<HWRWeaponSystem.WeaponController>(Me).purchaseWeaponList);
			Assert.False(Active(guns + "/Buy"));
			// WatchVideo swaps the gun menu for the video store, and that store's Cancel brings
			// the gun menu back.
			Play.Tap(guns, "Store", "WatchVideo");
			Assert.True(Active("Stores/VideoStore/Panel") && !Active(guns));
			Play.Tap("Stores/VideoStore", "WatchVideoStore", "BtnClick", "btnCancel");
			Assert.True(Active(guns) && !Active("Stores/VideoStore/Panel"));
			Play.Tap(guns, "Store", "Close");
			Assert.False(Active(guns));

			// Staying in the showroom's buy point shows car 0's Buy button at 2000. Buying leaves
			// 2400 − 2000 = 400, records car 0, hides the buy point and turns on the car's enter
			// trigger.
			const string point = "World/OpenWorld/Showroom/BuyPoint0";
			Stay(point, Me);
			Assert.True(Active("Stores/CarShop/Car0/Buy"));
			Assert.Equal("2000", Play.Get<Text>("Stores/CarShop/Car0/Price/Text").text);
			Play.Click("Stores/CarShop/Car0/Buy");
			Assert.Equal(400, Data.Instance.GetCoins());
			Assert.Equal("400", Money());
			Assert.Equal(new[] { 0 }, Data.Instance.GetPurchaseCarList());
			Assert.False(Active(point));
			Assert.True(Play.Find("World/OpenWorld/Showroom/Car0/EnterTrigger").activeSelf);
		}

		[Fact]
		public void TheRopeFliesTheHeroToAWallWhereHeClimbsToTheEdge()
		{
			GameObject me = Begin();
			// The starting position is the reference for every distance below.
			Vector3 start = me.transform.position;
			// A little over four seconds of walking forward brings the hero to where Q's rope
			// reaches a wall.
			Input.SetAxis("Vertical", 1);
			Play.Wait(4.2f);
			Input.SetAxis("Vertical", 0);
			Play.Key(KeyCode.Q);
			Play.Wait(0.3f);
			Assert.True(me.GetComponent<Animator>().GetBool("Fly"));
			// After the flight the hero is 22 to 23.5 units further along z and more than 1.5
			// units up. He hangs on the wall with user control, health and gravity all off.
			Play.Wait(6.2f);
			Assert.InRange(me.transform.position.z - start.z, 22, 23.5f);
			Assert.True(me.transform.position.y - start.y > 1.5f);
			Assert.False(me.GetComponent<ThirdPersonUserControl>().enabled);
			Assert.False(me.GetComponent<HealthController>().enabled);
			Assert.False(me.GetComponent<Rigidbody>().useGravity);
			Assert.True(me.GetComponent<Animator>().GetBool("IdleOnWall"));
			// Pushing forward climbs more than 6 units above the start within two seconds, and
			// control stays off while he climbs.
			Input.SetAxis("Vertical", 1);
			Play.Wait(2);
			Assert.True(me.transform.position.y - start.y > 6);
			Assert.False(me.GetComponent<ThirdPersonUserControl>().enabled);
			// At the edge RoofClimb plays, control returns and the hero is past 23 units forward.
			Play.Wait(1.5f);
			Input.SetAxis("Vertical", 0);
			Assert.True(me.GetComponent<Animator>().GetBool("RoofClimb"));
			Assert.True(me.GetComponent<ThirdPersonUserControl>().enabled);
			Assert.True(me.transform.position.z - start.z > 23);
		}

		[Fact]
		public void ADialoguePointTalksPaysOnceAndLeadsOn()
		{
			GameObject me = Begin();
			const string guide = "Story/Guide", first = "World/OpenWorld/FirstPoint";
			// Entering FirstPoint opens the guide's panel, hides the controls and makes the player
			// kinematic.
			Play.Enter(first, Me);
			Assert.True(Active(guide + "/Panel"));
			Assert.False(Active("GameUI/Controls"));
			Assert.True(me.GetComponent<Rigidbody>().isKinematic);
			// The sentence shows gradually: at first it starts with W but is not yet whole.
			// skipBtn then shows all of it and hides Skip.
			Assert.StartsWith("W", Play.Get<Text>(guide + "/Panel/Sentence").text);
			Assert.NotEqual("Welcome to the city.", Play.Get<Text>(guide + "/Panel/Sentence").text);
			Play.Tap(guide, "GuidController", "skipBtn");
			Assert.Equal("Welcome to the city.", Play.Get<Text>(guide + "/Panel/Sentence").text);
			Assert.False(Active(guide + "/Panel/Skip"));
			// Continue moves on to the next sentence, which is whole after 1.5 s and shows
			// Continue again.
			Play.Tap(guide, "GuidController", "ContinueButton");
			Play.Wait(1.5f);
			Assert.Equal("Take this money and find the pizza shop.", Play.Get<Text>(guide + "/Panel/Sentence").text);
			Assert.True(Active(guide + "/Panel/Continue"));
			// The last Continue closes the panel and returns controls and physics. It pays 200 on
			// top of the 500 grant for 700, shows the pizza point and aims the arrow at it.
			Play.Tap(guide, "GuidController", "ContinueButton");
			Assert.False(Active(guide + "/Panel"));
			Assert.True(Active("GameUI/Controls"));
			Assert.False(me.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal("700", Money());
			Assert.True(Active("Story/Pizza"));
			Assert.Same(Play.Find("Story/Pizza").transform, me.GetComponent<ArrowManager>().target);
			// Entering FirstPoint again pays nothing more, so the balance stays 700, and each of
			// the two achievements stands at 1.
			Play.Enter(first, Me);
			Assert.Equal(700, Data.Instance.GetCoins());
			Assert.Equal(1, Progress("FIND ALL POINT"));
			Assert.Equal(1, Progress("COMPLETE LEVEL 5"));
		}

		[Fact]
		public void SmallHelpersSwitchToggleBlowMoveAndLoad()
		{
			Begin();
			const string h = "Helpers/";
			// CameraSwitch starts on Front. NextCamera changes the label to Side and swaps which
			// camera is active.
			Assert.Equal("Front", Play.Get<Text>(h + "Cameras/Name").text);
			Play.Tap(h + "Cameras", "CameraSwitch", "NextCamera");
			Assert.Equal("Side", Play.Get<Text>(h + "Cameras/Name").text);
			Assert.True(Active(h + "Cameras/Side") && !Active(h + "Cameras/Front"));
			// ToggleActive turns the dancer on at the dance floor's position, with a Blend between
			// 0 and 3.
			Play.Tap(h + "Dancer", "ActiveStateToggler", "ToggleActive");
			Assert.True(Active(h + "Dancer"));
			Assert.Equal(Play.Find(h + "DanceFloor").transform.position, Play.Find(h + "Dancer").transform.position);
			Assert.InRange(Play.Get<Animator>(h + "Dancer").GetFloat("Blend"), 0, 3);
			// Within 0.3 s the blast shows its explosion and pushes the crate toward positive x.
			Play.Wait(0.3f);
			Assert.True(Active(h + "Blast/Explosion"));
			Assert.True(Play.Get<Rigidbody>(h + "Crate").velocity.x > 0);
			// A left click moves the marker off the origin.
			Play.Key(KeyCode.Mouse0);
			Assert.NotEqual(Vector3.zero, Play.Find(h + "Marker").transform.position);
			// Land hides the stuntman's dust, and ActiveOther shows the double while hiding the
			// stuntman.
			Play.Tap(h + "Stuntman", "CharacterStuntControl", "Land");
			Assert.False(Active(h + "Stuntman/Dust"));
			Play.Tap(h + "Stuntman", "CharacterStuntControl", "ActiveOther");
			Assert.True(Active(h + "Double") && !Active(h + "Stuntman"));
			// SetRed sets the lamp light's red channel to the given 0.5.
			Play.Tap(h + "Lamp", "ChangeColor", "SetRed", 0.5f);
			Assert.Equal(0.5f, Play.Get<Light>(h + "Lamp").color.r);
			// The scenery controller's AllOnObject holds exactly Shop and Tower, compared in name
			// order.
			Assert.Equal(new[] { "Shop", "Tower" }, Play.Get<SceneObjectController>(h + "Scenery").AllOnObject.Select(g => g.name).OrderBy(n => n));
			// The tram goes to and fro between x 4 and x -4.
			Transform tram = Play.Find(h + "Tram").transform;
			// min and max start at 0, so the check passes only if the samples cross below −3.9 and
			// above 3.9. The 50 samples, 0.1 s apart, cover five seconds, and max must also stay
			// under 4.1.
			float min = 0, max = 0;
			for (int i = 0; i < 50; i++)
			{
				Play.Wait(0.1f);
				min = Math.Min(min, tram.position.x);
				max = Math.Max(max, tram.position.x);
			}
			Assert.True(min < -3.9f && max > 3.9f && max < 4.1f);
			// Debris is absent until the Reset button brings it back.
			Assert.Null(Scenes.Find(h + "Debris"));
			// The statue stays turned toward the tram, within one degree.
			Assert.True(Vector3.Angle(Play.Find(h + "Statue").transform.forward, Play.Find(h + "Tram").transform.position - Play.Find(h + "Statue").transform.position) < 1);
			Play.Click(h + "Reset");
			Assert.NotNull(Scenes.Find(h + "Debris"));
			// LoadURL records the URL it is given as the last opened one. SceneLoad with MainMenu
			// loads build index 1.
			Play.Tap("GameUI/Loader", "SceneAndURLLoader", "LoadURL", "https://example.com/city");
			Assert.Equal("https://example.com/city", Application.lastOpenedURL);
			Play.Tap("GameUI/Loader", "SceneAndURLLoader", "SceneLoad", "MainMenu");
			Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		}

		// Rules of fights and people.
		[Fact]
		public void APersonPunchedToDeathDiesOnceWithOneBag()
		{
			Begin();
			// Twenty punches 1.5 s apart go well past the fighter's death, yet only one spawned
			// bag may appear.
			for (int i = 0; i < 20; i++)
			{
				Play.Key(KeyCode.X);
				Scenes.Hit(Play.Find(Fighter), Play.Find(Me + "/Hand"));
				Play.Wait(1.5f);
			}
			Assert.Single(Bags());
		}

		[Fact]
		public void EachKindReactsToAPunchInItsWay()
		{
			Begin();
			const string p = "City/People/";
			// The wanderer picks a new destination within three seconds without being touched.
			UnityEngine.AI.NavMeshAgent wanderer = Play.Get<UnityEngine.AI.NavMeshAgent>("City/Wanderer");
			Vector3 first = wanderer.destination;
			Play.Wait(3);
			Assert.NotEqual(first, wanderer.destination);
			Play.Key(KeyCode.X);
			// Every kind gets one punch, and each reacts in its own way. The fighter draws its
			// weapon and sets isEnemyFight, and the runner runs at speed 7. Shooter and police
			// switch on isShooter. The walker loses 5 hp but does not attack, while the wanderer
			// does.
			foreach (string kind in new[] { "Fighter", "Runner", "Shooter", "Police", "Walker" })
				Play.Enter(p + kind, Me + "/Hand");
			Play.Enter("City/Wanderer", Me + "/Hand");
			Assert.True(Active(p + "Fighter/Weapon"));
			Assert.True(GlobalConstant.isEnemyFight);
			Assert.True(Play.Get<Animator>(p + "Runner").GetBool("isRun"));
			Assert.Equal(7, Play.Get<UnityEngine.AI.NavMeshAgent>(p + "Runner").speed);
			Assert.True(Play.Get<Animator>(p + "Shooter").GetBool("isShooter"));
			Assert.True(Play.Get<Animator>(p + "Police").GetBool("isShooter"));
			Assert.False(Play.Get<Animator>(p + "Walker").GetBool("isAttack"));
			Assert.True(Play.Get<Animator>("City/Wanderer").GetBool("isAttack"));
			Assert.Equal(95, Hp(p + "Walker"));
			// 0.2 s later the fighter heads for the player and the wanderer heads for the hand
			// that hit it.
			Play.Wait(0.2f);
			Assert.Equal(Play.Find(Me).transform.position, Play.Get<UnityEngine.AI.NavMeshAgent>(p + "Fighter").destination);
			Assert.Equal(Play.Find(Me + "/Hand").transform.position, wanderer.destination);
		}

		[Fact]
		public void AFastPlayerCarKillsAndCountsAndThePoliceGiveChaseAndShoot()
		{
			Begin();
			const string p = "City/People/";
			// At a tenth of full forward, the taxi hitting the runner leaves it at 100 hp.
			Input.SetAxis("Vertical", 0.1f);
			Play.Wait(0.1f);
			Scenes.Hit(Play.Find(p + "Runner"), Play.Find("Taxi"));
			Play.Wait(0.1f);
			Assert.Equal(100, Hp(p + "Runner"));
			// At full forward, a hit through Taxi/Body kills the walker, leaving one bag and one
			// step toward KILL 100 PEOPLE.
			Input.SetAxis("Vertical", 1);
			Play.Wait(0.1f);
			Scenes.Hit(Play.Find(p + "Walker"), Play.Find("Taxi/Body"));
			Input.SetAxis("Vertical", 0);
			Play.Wait(0.1f);
			Assert.Single(Bags());
			Assert.Equal(1, Progress("KILL 100 PEOPLE"));
			// Afterwards policeManActive is false and the runner flees on fire at speed 6.
			Play.Wait(0.3f);
			Assert.False(GlobalConstant.policeManActive);
			Assert.True(Play.Get<Animator>(p + "Runner").GetBool("RunOnfire"));
			Assert.Equal(6, Play.Get<UnityEngine.AI.NavMeshAgent>(p + "Runner").speed);
			// Nine seconds later the police are about ten units from the player, with the weapon
			// out and the voice playing.
			Play.Wait(9);
			Transform police = Play.Find(p + "Police").transform;
			Assert.InRange(Vector3.Distance(police.position, Play.Find(Me).transform.position), 9.5f, 10.5f);
			Assert.True(Active(p + "Police/Weapon"));
			Assert.True(Play.Get<Animator>(p + "Police").GetBool("weaponOn"));
			Assert.True(Play.Get<AudioSource>(p + "Police/Voice").isPlaying);

			Play.Get<AICharacterControl>("City/EnemyZone/PoliceGuard").blood = null;
			// Entering EnemyZone activates the guard, which within a second targets the player's
			// position.
			Play.Enter("City/EnemyZone", Me);
			Assert.True(Active("City/EnemyZone/PoliceGuard"));
			Play.Wait(1);
			Assert.Equal(Play.Find(Me).transform.position, Play.Get<UnityEngine.AI.NavMeshAgent>("City/EnemyZone/PoliceGuard").destination);
			// Setting isDead on the bike rider drops a second spawned bag within 0.1 s.
			Play.Get<BikeRiderDeathController>(p + "BikeRider").isDead = true;
			Play.Wait(0.1f);
			Assert.Equal(2, Bags().Length);
		}

		// Rules of the rope and magic.
		[Fact]
		public void TheRopeKillsABodyAndPullsACarAndMagicIsThrown()
		{
			GameObject me = Begin();
			const string car = "City/ParkedCars/Car0";
			// Q's rope kills the kiosk lookout, leaving hp 0 and one bag, and the player keeps
			// control.
			Play.Key(KeyCode.Q);
			Play.Wait(2.2f);
			Assert.Equal(0, Hp("City/Kiosk/Lookout"));
			Assert.Single(Bags());
			Assert.True(me.GetComponent<ThirdPersonUserControl>().enabled);
			Play.Wait(5);
			// Five seconds on, the rope button grabs the parked car and its VehicleControl goes
			// off. About a second later the car moves toward negative z, control is back and
			// Wheel0 is hidden.
			Play.Click("GameUI/Controls/Rope");
			Play.Wait(1);
			Assert.False(Play.Get<VehicleControl>(car).enabled);
			Play.Wait(1.2f);
			Assert.True(Play.Get<Rigidbody>(car).velocity.z < 0);
			Assert.True(Play.Get<VehicleControl>(car).enabled);
			Assert.False(Play.Find(car + "/Wheel0").activeSelf);
			Play.Wait(1);
			// A second pull shows Wheel0 again and turns control off for at most 1.5 s.
			Play.Click("GameUI/Controls/Rope");
			Play.Wait(0.8f);
			Assert.True(Play.Find(car + "/Wheel0").activeSelf);
			Assert.False(Play.Get<VehicleControl>(car).enabled);
			Play.Wait(1.5f);
			Assert.True(Play.Get<VehicleControl>(car).enabled);
			// P then O throw magic. After 1.6 s one of the two area effects exists, and so does
			// either a ball or a laser.
			Play.Key(KeyCode.P);
			Play.Key(KeyCode.O);
			Play.Wait(1.6f);
			Func<string, bool> thrown = n => EngineHost.Objects().Any(g => g.name == n + "(Clone)");
			Assert.True(thrown("AreaMagic1") || thrown("AreaMagic2"));
			Assert.True(thrown("MagicBall") || thrown("Laser"));
		}

		// Rules of the stores: too few coins open the not-enough-money or error panel and take nothing.
		[Fact]
		public void StoresRefuseWhenTheCoinsAreShort()
		{
			const string shop = "Stores/InGameStore", guns = "Stores/GunShop/Menu", car = "World/OpenWorld/Showroom/BuyPoint0";
			// 49 coins is one short of the 50 that health costs, and the grant is marked as taken
			// so nothing tops the balance up.
			Begin(Coins(49));
			Play.Tap(shop, "GamePlayStore", "itemBtnClick", 2);
			Assert.True(Play.Find(shop + "/Panel/NotEnoughMoney").activeSelf);
			// The panel is hidden by hand so the health purchase has to show it again.
			Play.Find(shop + "/Panel/NotEnoughMoney").SetActive(false);
			GlobalConstant.playerHealth = 50;
			Play.Tap(shop, "GamePlayStore", "BtnClick", "btnHealth");
			Assert.True(Play.Find(shop + "/Panel/NotEnoughMoney").activeSelf);
			Assert.Equal(50, GlobalConstant.playerHealth);
			Play.Click("Stores/GunShop/Open");
			Play.Tap(guns, "Store", "nextButton");
			Play.Tap(guns, "Store", "Buy");
			Assert.True(Active(guns + "/Error"));
			// A failed car purchase leaves the buy point active, and by the end not one coin has
			// moved.
			Play.Tap(car, "CarStoreManager", "Buy");
			Assert.True(Active(car));
			Assert.Equal(49, Data.Instance.GetCoins());
		}

		// Rules of the story.
		[Fact]
		public void ThePizzaShopPutsTheBagOnTheHero()
		{
			Begin();
			Assert.False(Active(Me + "/Bag"));
			// Going through Pizza puts the bag on the hero and aims the arrow at the showroom.
			Story("Story/Pizza");
			Assert.True(Active(Me + "/Bag"));
			Assert.Same(Play.Find("Story/Showroom").transform, Play.Get<ArrowManager>(Me).target);
		}

		[Fact]
		public void APassengerBoardsAtThePickupAndLeavesAtTheDropOffAndTheWeaponsGoInTheCar()
		{
			Begin();
			Story("Story/Pizza", "Story/Showroom");
			GameObject taxi = Play.Find("Taxi");
			Transform passenger = Play.Find("Story/Passenger").transform;
			Play.Get<GuideText>("Story/Pickup").isDialoguePoint = true;
			// The player and the taxi both entering Pickup hold the taxi still as kinematic and
			// aim the arrow at Drop.
			Play.Enter("Story/Pickup", Me);
			Play.Enter("Story/Pickup", "Taxi");
			Assert.True(taxi.GetComponent<Rigidbody>().isKinematic);
			Assert.Same(Play.Find("Story/Drop").transform, Play.Get<ArrowManager>(Me).target);
			// The passenger walks to within half a unit of Door2 in three seconds. The handle
			// trigger then seats them at SitPoint2 within six, and the taxi is released.
			Play.Wait(3);
			Assert.InRange(Vector3.Distance(passenger.position, Play.Find("Taxi/Door2").transform.position), 0, 0.5f);
			Play.Enter("Story/Passenger", "Taxi/HandleTrigger2");
			Play.Wait(6);
			Assert.Same(Play.Find("Taxi/SitPoint2").transform, passenger.parent);
			Assert.Equal(Play.Find("Taxi/SitPoint2").transform.position, passenger.position);
			Assert.False(taxi.GetComponent<Rigidbody>().isKinematic);
			// The taxi reaching Drop brings the balance to 1000, and three seconds later the
			// passenger is unparented.
			Play.Enter("Story/Drop", "Taxi");
			Assert.Equal(1000, Data.Instance.GetCoins());
			Assert.Equal("1000", Money());
			Play.Wait(3);
			Assert.Null(passenger.parent);
			// The weapons point puts boxes in the car and holds the taxi for about three seconds,
			// then aims the arrow at End. Eight seconds later the passenger is gone.
			Play.Enter("Story/Weapons", "Taxi");
			Assert.True(Active("Taxi/WeaponBoxes"));
			Assert.True(taxi.GetComponent<Rigidbody>().isKinematic);
			Play.Wait(3.1f);
			Assert.False(taxi.GetComponent<Rigidbody>().isKinematic);
			Assert.Same(Play.Find("Story/End").transform, Play.Get<ArrowManager>(Me).target);
			Play.Wait(8);
			Assert.Null(Scenes.Find("Story/Passenger"));
		}

		[Fact]
		public void TheGymAndTheClubTakeTheHeroInAndOut()
		{
			GameObject me = Begin();
			TouchController touch = Play.Get<TouchController>("GameUI/Controls");
			Story("Story/Pizza");
			// The gym door counts GO TO FITNESS and hides Gun0 at once. After the 3.1 s switch the
			// gym replaces the open world, the player stands at GymInside and the AI spawner is
			// off.
			Play.Enter("Story/GymDoor", Me);
			Assert.Equal(1, Progress("GO TO FITNESS"));
			Assert.False(Active(Me + "/Guns/Gun0"));
			Play.Wait(3.1f);
			Assert.True(Active("Story/Gym") && !Active("World/OpenWorld"));
			Assert.Equal(Play.Find("Story/Spots/GymInside").transform.position, me.transform.position);
			Assert.False(Play.Get<CreateAI>("World/OpenWorld/AIControl").enabled);
			// The bicep bench moves the player onto it and plays exbicep. Touch zone 10 is on,
			// while zone 0 and the first stick are off.
			Play.Enter("Story/Gym/Bicep", Me);
			Play.Wait(3.1f);
			Assert.Equal(Play.Find("Story/Spots/BicepBench").transform.position, me.transform.position);
			Assert.True(me.GetComponent<Animator>().GetBool("exbicep"));
			Assert.True(touch.touchZones[10].enableGetButton && !touch.touchZones[0].enableGetButton && !touch.sticks[0].enableGetAxis);
			// Leaving the gym restores the world, the spawner and zone 3, turns zone 9 off and
			// aims the arrow at the club door.
			Play.Enter("Story/Gym/Exit", Me);
			Play.Wait(3.1f);
			Assert.True(!Active("Story/Gym") && Active("World/OpenWorld"));
			Assert.Equal(Play.Find("Story/Spots/GymOutside").transform.position, me.transform.position);
			Assert.True(Play.Get<CreateAI>("World/OpenWorld/AIControl").enabled);
			Assert.True(touch.touchZones[3].enableGetButton && !touch.touchZones[9].enableGetButton);
			Assert.Same(Play.Find("Story/ClubDoor").transform, me.GetComponent<ArrowManager>().target);
			// The club counts GO FOR DANCE, turns zone 9 on and switches music to club. Leaving
			// places the player at ClubOutside and restores gamePlay music.
			Play.Enter("Story/ClubDoor", Me);
			Play.Wait(3.1f);
			Assert.Equal(1, Progress("GO FOR DANCE"));
			Assert.True(Active("Story/Club") && !Active("World/OpenWorld"));
			Assert.True(touch.touchZones[9].enableGetButton);
			Assert.Equal("club", Play.Get<SoundManger>("SoundManager").musicSource.clip.name);
			Play.Enter("Story/Club/Exit", Me);
			Play.Wait(3.1f);
			Assert.True(!Active("Story/Club") && Active("World/OpenWorld"));
			Assert.Equal(Play.Find("Story/Spots/ClubOutside").transform.position, me.transform.position);
			Assert.Equal("gamePlay", Play.Get<SoundManger>("SoundManager").musicSource.clip.name);
		}

		[Fact]
		public void TheHouseDoorsLeadInAndBackOutToTheCity()
		{
			GameObject me = Begin();
			Rigidbody car = Play.Get<Rigidbody>("City/ParkedCars/Car0");
			// The parked height is taken before the visit to measure where the car is put back.
			float parked = car.transform.position.y;
			Story("Story/Pizza");
			// Entering the house makes the parked car kinematic, and the fade image is fully
			// opaque during the switch.
			Play.Enter("Story/HouseDoor", Me);
			Assert.True(car.isKinematic);
			Assert.Equal(1, Play.Get<Image>("Story/Fade").alpha);
			Play.Wait(3.1f);
			Assert.True(Active("Story/House") && !Active("World/OpenWorld"));
			Assert.Equal(Play.Find("Story/Spots/HouseInside").transform.position, me.transform.position);
			Play.Enter("Story/House/Exit", Me);
			Play.Wait(3.1f);
			Assert.True(!Active("Story/House") && Active("World/OpenWorld"));
			Assert.Equal(Play.Find("Story/Spots/HouseOutside").transform.position, me.transform.position);
			// On return the car is released and stands 0.3 above its parked height, checked to
			// three decimals.
			Assert.False(car.isKinematic);
			Assert.Equal(parked + 0.3f, car.transform.position.y, 3);
			Assert.True(Active("Story/End"));
			// End pays, bringing the balance to 1200 after the pizza and End points on top of the
			// 500 grant.
			Play.Enter("Story/End", Me);
			Assert.Equal(1200, Data.Instance.GetCoins());
			Assert.Equal("1200", Money());
		}

		// Rules of health.
		[Fact]
		public void ThePoolDrainsAtOneRateAndLeavingItStopsTheDrain()
		{
			Begin();
			// Three stays in a row must drain at one rate, not three. About 1.15 s later health
			// lies between 85 and 95 out of 100.
			Stay(Me, "City/Pool");
			Stay(Me, "City/Pool");
			Stay(Me, "City/Pool");
			Play.Wait(1);
			// After OnTriggerExit, two seconds pass with no further loss.
			Exit(Me, "City/Pool");
			float left = GlobalConstant.playerHealth;
			Assert.InRange(left, 85, 95);
			Play.Wait(2);
			Assert.Equal(left, GlobalConstant.playerHealth);
		}
	}
}
