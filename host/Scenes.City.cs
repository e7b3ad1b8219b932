/*
 * Builds the open world's city in code when the gameplay scene plays the open-world mode, filling
 * the game's own scripts with the objects, colliders, labels and numbers they read. BuildCity uses
 * the gameController, players and gameUI fields that BuildWorld set, so it must run after
 * BuildWorld. It builds people, then stores, story and helpers, and hands the parked cars' bodies
 * from BuildPeople to every story point. Story points form a chain through their nextPoint arrays.
 * At the end each of the five roots is shifted by the player's start position, so every position
 * given here is an offset from the start.
 */
using System.Linq;
using System.Reflection;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Kind = AICharacterControl.CharacterAction;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The city's people, pickups and pool (City/...), the hero's taxi (Taxi), the in-game stores
		/// (Stores/...; the car store on the showroom's buy points), the story points (Story/...; the
		/// first on the open world's first point) and the small scene helpers (Helpers/...), tied to
		/// the player characters, controller and UI that BuildWorld made.
		/// </summary>
		static void BuildCity()
		{
			// Passing true finds the touch controller even when it or one of its parents is
			// inactive.
			TouchController touch = gameController.mainControlPannel.GetComponentInChildren<TouchController>(true);
			// The parked cars' rigidbodies are built here and handed on to every story point in
			// BuildStory.
			Rigidbody[] cars = BuildPeople();
			BuildStores(touch);
			BuildStory(touch, cars);
			BuildHelpers();
			// All of it lies around the player's start.
			foreach (string root in new[] { "City", "Taxi", "Stores", "Story", "Helpers" })
				Find(root).transform.position += gameController.openWorldHandler.playerPos.position;
		}

		// City: people of each kind, what wakes and scares them, pickups, the pool, walls for the
		// rope, parked cars and the hero's taxi for the passenger.
		static Rigidbody[] BuildPeople()
		{
			GameObject city = Obj("City");
			GameObject prefabs = Obj("Prefabs", city);
			// One money bag and one blood object under Prefabs are shared by every person built
			// below.
			GameObject bag = CityPickup(Prefab("MoneyBag", prefabs), "money");
			GameObject blood = Prefab("Blood", prefabs);
			blood.AddComponent<ParticleSystem>();

			// People stand right of the start, clear of the line the camera looks along.
			GameObject people = At(Obj("People", city), 40, 0, 30);
			// The people's NearObjectController takes the People object itself as its area centre.
			people.AddComponent<NearObjectController>().areaCenterPoint = people.transform;
			// The last number is the agent's stopping distance: 1.5 for the fighter, 10 for the
			// shooter and police, and 0 by default for the rest.
			CityPerson("Fighter", people, Kind.Fighter, -4, -2, bag, blood, 1.5f);
			CityPerson("Runner", people, Kind.Runner, -2, 0, bag, blood);
			CityPerson("Shooter", people, Kind.Shooter, 0, 2, bag, blood, 10);
			CityPerson("Police", people, Kind.PoliceMan, 2, 0, bag, blood, 10);
			CityPerson("Walker", people, Kind.Other, 4, -2, bag, blood);
			AICharacterControl rider = CityPerson("BikeRider", people, Kind.Other, 6, -4, bag, blood);
			// Only the bike rider gets a death controller, wired to the StatusInGame read from its
			// own object.
			rider.gameObject.AddComponent<BikeRiderDeathController>().status = rider.GetComponent<StatusInGame>();

			// A lookout on a kiosk's roof just ahead of the start, where the hero's rope can reach him.
			GameObject kiosk = At(Obj("Kiosk", city), 0, 0, 5);
			kiosk.AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);
			// CityPerson placed the lookout at the kiosk's origin. This lifts him to local height
			// 2, above the kiosk's collider, which is 2 high and centred on the kiosk.
			CityPerson("Lookout", kiosk, Kind.PoliceManStatic, 0, 0, bag, blood, 10).transform.localPosition = new Vector3(0, 2, 0);

			GameObject zone = At(Obj("EnemyZone", city), 40, 0, 40);
			zone.AddComponent<SphereCollider>().isTrigger = true;
			// The guard starts inactive, and it is registered in the EnemyActivater list on the
			// trigger zone.
			AICharacterControl guard = CityPerson("PoliceGuard", zone, Kind.PoliceManStatic, 4, 4, bag, blood, 10, false);
			zone.AddComponent<EnemyActivater>().nearObjController.Add(guard);

			GameObject wanderer = At(Obj("Wanderer", city), -30, 0, 30);
			// Layer 15 is the same layer that CityPerson gives every person.
			wanderer.layer = 15;
			wanderer.AddComponent<CapsuleCollider>();
			wanderer.AddComponent<Animator>();
			wanderer.AddComponent<NavMeshAgent>();
			wanderer.AddComponent<NavmeshController>();

			// The tag passed to CityPickup is the only thing that tells the health bag from the
			// money bag.
			At(CityPickup(Obj("HealthBag", city), "healthBag"), 8, 0.5f, 10);
			At(CityPickup(Obj("MoneyBag", city), "money"), -8, 0.5f, 10);

			GameObject pool = At(Obj("Pool", city), -60, -2, 0);
			pool.tag = "pool";
			// The basin is a 20 by 4 by 20 trigger tagged pool. Its child water trigger, tagged
			// water, is 24 by 1 by 24, so it reaches 2 past the basin on each side.
			BoxCollider basin = pool.AddComponent<BoxCollider>();
			basin.size = new Vector3(20, 4, 20);
			basin.isTrigger = true;
			GameObject water = Obj("Water", pool);
			water.tag = "water";
			BoxCollider surface = water.AddComponent<BoxCollider>();
			surface.size = new Vector3(24, 1, 24);
			surface.isTrigger = true;

			// Walls ahead of the start for the rope (layer 23, roofs 12), tagged as scenery.
			GameObject buildings = Obj("Buildings", city);
			for (int i = 0; i < 3; i++)
			{
				// The centre height 3 + 7i is half the box height 6 + 14i, so each wall's bottom
				// is at ground level. For i = 2 the Block stands at (60, 17, 50), is 34 high and
				// uses layer 12; Shop and Tower use layer 23.
				GameObject wall = At(Obj(new[] { "Shop", "Tower", "Block" }[i], buildings), 30 * i, 3 + 7 * i, 30 + 10 * i);
				wall.tag = "scene";
				wall.layer = i == 2 ? 12 : 23;
				wall.AddComponent<BoxCollider>().size = new Vector3(12, 6 + 14 * i, 4);
			}

			// Cars parked ahead of the start, behind the kiosk; the taxi the hero has got into, for the passenger.
			GameObject parked = Obj("ParkedCars", city);
			// The taxi is its own root rather than a child of City, and it is one of the five
			// roots that BuildCity shifts.
			GameObject taxi = WorldCar(At(Obj("Taxi"), 20, 0.5f, 0), "P_Vehicle", VehicleStatus.Player);
			taxi.AddComponent<DestroyGameObject>();
			taxi.GetComponent<CarComponents>().handleTrigger2.tag = "passengerSitPoint";
			// Returns the rigidbodies of Car0 at (0, 12) and Car1 at (6, 12), in that order.
			return new[] { CityCar(Obj("Car0", parked), 0, 12), CityCar(Obj("Car1", parked), 6, 12) }.Select(c => c.GetComponent<Rigidbody>()).ToArray();
		}

		/// <summary>A person of the city as the scene sets one: agent, animator, body, ragdoll, hand, weapon, voice.</summary>
		static AICharacterControl CityPerson(string name, GameObject parent, Kind kind, float x, float z, GameObject bag, GameObject blood, float stop = 0, bool active = true)
		{
			// With active false the whole person is built while inactive, as happens for the zone
			// guard.
			GameObject go = Obj(name, parent, active);
			go.tag = "Enemy";
			go.layer = 15;
			go.transform.localPosition = new Vector3(x, 0, z);
			go.AddComponent<Animator>();
			go.AddComponent<Rigidbody>().isKinematic = true;
			go.AddComponent<CapsuleCollider>();
			go.AddComponent<AudioSource>();
			AICharacterControl ai = go.AddComponent<AICharacterControl>();
			ai.charaterAction = kind;
			// No NavMeshAgent is added here; it is read from the object after AICharacterControl
			// is added. Every person gets speed 1.5.
			go.GetComponent<NavMeshAgent>().stoppingDistance = stop;
			go.GetComponent<NavMeshAgent>().speed = 1.5f;
			// The hips sit one unit up and serve as root, force point and joint. Their rigidbody
			// is kinematic and their sphere collider starts disabled.
			GameObject hips = At(Obj("Hips", go), 0, 1, 0);
			ai.playerRoot = hips.transform;
			ai.forcePoint = hips.AddComponent<Rigidbody>();
			ai.forcePoint.isKinematic = true;
			hips.AddComponent<SphereCollider>().enabled = false;
			ai.joint = hips.AddComponent<CharacterJoint>();
			GameObject hand = At(Obj("Hand", go), 0.4f, 1.2f, 0.3f);
			hand.tag = "EnemyfightingOrgan";
			hand.AddComponent<SphereCollider>().isTrigger = true;
			// The weapon object starts inactive, with its WeaponController already attached.
			ai.WeaponObj = Obj("Weapon", go, false);
			ai.weapon = ai.WeaponObj.AddComponent<WeaponController>();
			ai.audioSource = Obj<AudioSource>("Voice", go);
			// The voice and death sounds are empty clips that carry only a name.
			ai.audioSource.clip = new AudioClip { name = "handsUp" };
			ai.deathSoundClips = new[] { new AudioClip { name = "death" } };
			ai.moneyBag = bag;
			ai.blood = blood;
			return ai;
		}

		static GameObject CityPickup(GameObject go, string tag)
		{
			// Every pickup is a trigger sphere spinning at speed 90; only its tag differs.
			go.tag = tag;
			go.AddComponent<SphereCollider>().isTrigger = true;
			go.AddComponent<RotateObject>().speed = 90;
			return go;
		}

		/// <summary>A parked car: body on the vehicle layer, controls, parts with the second door and seat.</summary>
		static GameObject CityCar(GameObject car, float x, float z)
		{
			// Parked cars pass "Vehicle" and VehicleStatus.AI, and their AIVehicle status is set
			// to "Park". The taxi passes "P_Vehicle" and VehicleStatus.Player instead.
			WorldCar(At(car, x, 0.5f, z), "Vehicle", VehicleStatus.AI).GetComponent<AIVehicle>().myStatue = "Park";
			return car;
		}

		// Stores: the in-game store (ammo packs, health), the gun shop with its video offers, and a
		// car store on each buy point of the showroom.
		static void BuildStores(TouchController touch)
		{
			GameObject stores = Obj("Stores");
			GameObject main = gameController.mainControlPannel;

			// Prices and strengths pair by index: item 0 costs 100 for 30, item 1 costs 250 for
			// 100, and item 2 costs 500 for 250. Each of the three items gets its own Price and
			// Strength label.
			GamePlayStore shop = Obj<GamePlayStore>("InGameStore", stores);
			GameObject panel = shop.gameplayStore = Obj("Panel", shop.gameObject, false);
			shop.mainPannel = main;
			shop.priceItem = new[] { 100, 250, 500 };
			shop.itemStrength = new[] { 30, 100, 250 };
			GameObject[] items = Objs("Item", panel, 3);
			shop.priceText = items.Select(i => Label("Price", i)).ToArray();
			shop.strenthTextList = items.Select(i => Label("Strength", i)).ToArray();
			shop.ammoText = Label("Ammo", panel);
			shop.moneyText = Label("Money", panel);
			shop.notEnoghMoneyPannel = Obj("NotEnoughMoney", panel, false);
			shop.playerHeatlhNofiy = Obj("HealthFull", panel, false);
			shop.purchaseMsg = Obj("Purchased", panel, false);

			GameObject point = At(Obj("GunShop", stores), -20, 0, 10);
			point.tag = "GunShopingPoint";
			point.AddComponent<BoxCollider>().isTrigger = true;
			GameObject menu = Obj("Menu", point, false);
			Store store = menu.AddComponent<Store>();
			// The eight names pair by index with the eight prices, item objects, slots and
			// sprites, and the pistol costs 0.
			store.ItemName = new[] { "Pistol", "Rifle", "Shotgun", "Sniper", "Rocket", "Ammo 100", "Ammo 500", "Ammo 1000" };
			store.price = new[] { 0, 500, 800, 1200, 2000, 100, 400, 700 };
			store.Items = Objs("Gun", Obj("Items", menu), 8);
			// Slot i sits at (2i, 0, -2) under Slots, so the eighth slot is at x 14.
			store.ItemsPos = Objs("Slot", Obj("Slots", menu), 8).Select((o, i) => At(o, 2 * i, 0, -2).transform).ToArray();
			store.sprit_Detail = store.ItemName.Select(n => new Sprite { name = n }).ToArray();
			store.imageDetail = Obj<Image>("Detail", menu);
			store.targetPos = Obj("Target", menu).transform;
			store.BtnNext = Btn("Next", menu).gameObject;
			store.BtnPrevious = Btn("Previous", menu).gameObject;
			store.buyButton = Btn("Buy", menu).gameObject;
			store.pricePannel = Obj("Price", menu);
			store.priceText = Label("Text", store.pricePannel);
			store.errorPannel = Obj("Error", menu, false);
			store.totalCoins = Label("Coins", menu);
			store.item_name = Label("Name", menu);
			store.ammo = Label("Ammo", menu);
			store.MainCamera = gameController.camera;
			store.weaponCamera = Obj<Camera>("Camera", point, false).gameObject;
			store.weaponMenu = store.gunStor = menu;
			store.MainControl = main;
			store.touchControl = touch;
			store.weaponController = players[0].GetComponent<WeaponController>();
			// Open shows the store menu, hides the main controls and resets the guns' positions.
			Btn("Open", point).onClick.AddListener(() =>
			{
				menu.SetActive(true);
				main.SetActive(false);
				store.GunsResetPostion();
			});

			WatchVideoStore videos = Obj<WatchVideoStore>("VideoStore", stores);
			// One panel serves both as the video store's panel and as the gun store's video panel.
			store.WatchVideoPannel = videos.videoStore = Obj("Panel", videos.gameObject, false);
			videos.numberOfvideo = new[] { 2, 3, 5, 10 };
			videos.reward = new[] { 100, 200, 400, 1000, 1000, 5000, 10000, 50000 };
			GameObject[] offers = Objs("Offer", videos.videoStore, 8);
			// Only the first four offers get Count and Total labels, matching the four entries of
			// numberOfvideo. All eight offers get a Reward label, matching the eight rewards.
			videos.watchvideoCount = offers.Take(4).Select(o => Label("Count", o)).ToArray();
			videos.TotalWatchVideoText = offers.Take(4).Select(o => Label("Total", o)).ToArray();
			videos.rewardText = offers.Select(o => Label("Reward", o)).ToArray();
			videos.money = Label("Money", videos.videoStore);
			videos.erroPanel = Obj("Error", videos.videoStore, false);
			videos.mainPannel = main;
			videos.gunStore = menu;

			GameObject carShop = Obj("CarShop", stores);
			CarActivationController showroom = CityAny<CarActivationController>();
			// One car store is made for each buy point of the showroom. Point i costs 2000 +
			// 1000i, so the third costs 4000, and it takes the showroom's trigger handler at the
			// same index.
			for (int i = 0; i < showroom.ParticleBuy.Length; i++)
			{
				CarStoreManager buy = showroom.ParticleBuy[i].AddComponent<CarStoreManager>();
				GameObject ui = Obj("Car" + i, carShop);
				buy.btnBuy = Btn("Buy", ui, false).gameObject;
				buy.btnBuy.GetComponent<Button>().onClick.AddListener(buy.Buy);
				buy.pricePanel = Obj("Price", ui, false);
				buy.priceText = Label("Text", buy.pricePanel);
				buy.price = 2000 + 1000 * i;
				buy.carNum = i;
				buy.triggerHandler = showroom.triggerHandler[i];
				// The stand is the first ParticleSystem under the buy point, with inactive ones
				// included.
				buy.standHardle = showroom.ParticleBuy[i].GetComponentInChildren<ParticleSystem>(true).gameObject;
				buy.gameUI = gameUI;
			}
		}

		// Story: the fade, the guide's dialogue box and the story points, each showing the next:
		// welcome (money), pizza shop (the bag), then the showroom, passenger pickup and drop-off
		// and weapons, and the gym with its exercises, the club and the house, to the end.
		static void BuildStory(TouchController touch, Rigidbody[] cars)
		{
			GameObject story = Obj("Story");
			GameObject main = gameController.mainControlPannel;
			FadeInFadeOut fade = Obj<FadeInFadeOut>("Fade", story);
			// The fade draws with an Image on its own object and is given the main control panel.
			fade.whiteScreen = fade.gameObject.AddComponent<Image>();
			fade.controller = main;
			GuidController guide = Obj<GuidController>("Guide", story);
			guide.guidPannel = Obj("Panel", guide.gameObject, false);
			guide.sentence = Label("Sentence", guide.guidPannel);
			guide.btnContinue = Btn("Continue", guide.guidPannel, false).gameObject;
			guide.btnSkip = Btn("Skip", guide.guidPannel, false).gameObject;
			guide.mainControl = main;
			ScreenManager screen = Obj<ScreenManager>("Screen", story);
			screen.fadeInOut = fade;
			screen.ObjectOn = new[] { Obj("Night", screen.gameObject, false) };
			screen.ObjectOf = new[] { Obj("Day", screen.gameObject) };
			Text intro = Label("Intro", story, "THE CITY NEEDS A HERO");
			// The intro label is typed out by a TypeWriter pointed at that same label.
			intro.gameObject.AddComponent<TypeWriter>().txt = intro;

			// The achievements the city counts (fights, deaths, story points), with their badge.
			AchievementManager done = Obj<AchievementManager>("Achievements", story);
			done.achivementPannel = Obj("Panel", done.gameObject, false);
			done.achivementContainer = Obj("List", done.achivementPannel);
			done.notificationCircle = Obj("Badge", done.gameObject, false);
			done.notificationCircleText = Label("Count", done.notificationCircle);
			AchievementRows(done, done.gameObject);

			SoundManger sound = CityAny<SoundManger>();
			CreateAI traffic = CityAny<CreateAI>();
			GameObject spots = Obj("Spots", story);
			// spot makes a bare transform under Spots at ground height; the doors and exercises
			// use these as positions.
			System.Func<string, float, float, Transform> spot = (n, x, z) => At(Obj(n, spots), x, 0, z).transform;
			// point turns an object into a story point with a trigger sphere of radius 3, a
			// particle, a map icon, and the shared guide, fade, touch, controller, sound, traffic
			// and car references. It clears isDialoguePoint, so each caller sets what its point
			// does.
			System.Func<GameObject, float, float, GuideText> point = (go, x, z) =>
			{
				GuideText g = At(go, x, 0, z).AddComponent<GuideText>();
				go.AddComponent<SphereCollider>().isTrigger = true;
				go.GetComponent<SphereCollider>().radius = 3;
				g.particle = Obj("Particle", go);
				g.particle.AddComponent<ParticleSystem>();
				g.mapIcon = Obj<bl_MiniMapItem>("MapIcon", go);
				g.mapIcon.icon = Obj("Icon", g.mapIcon.gameObject);
				g.isDialoguePoint = false;
				g.guidController = guide;
				g.fadeInOut = fade;
				g.touchControl = touch;
				g.gameController = gameController;
				g.soundManager = sound;
				g.creatAI = traffic;
				g.cars = cars;
				return g;
			};
			// next builds a point that starts inactive under its parent. Every point built this
			// way is listed in an earlier point's nextPoint.
			System.Func<string, GameObject, float, float, GuideText> next = (n, parent, x, z) => point(Obj(n, parent, false), x, z);

			// The open world's first point, where the arrow leads at the start, opens the story.
			GameObject first = gameController.openWorldHandler.firstPoint;
			// The first point's own collider is removed at once. The SphereCollider that point
			// adds is then the one it finds and sets to radius 3.
			Object.DestroyImmediate(first.GetComponent<Collider>());
			// The point is re-placed at its own local x and z, which puts its height at 0.
			GuideText welcome = point(first, first.transform.localPosition.x, first.transform.localPosition.z);
			welcome.Id = 1;
			welcome.isDialoguePoint = welcome.isMoneyRecieve = true;
			welcome.sentenceList = new[] { "Welcome to the city.", "Take this money and find the pizza shop." };
			GuideText pizza = next("Pizza", story, 20, 40);
			pizza.Id = 2;
			pizza.isDialoguePoint = pizza.isPizzaShop = true;
			pizza.sentenceList = new[] { "Here is your pizza bag. A new car waits at the showroom." };
			GuideText cars2 = next("Showroom", story, 60, -50);
			cars2.Id = 3;
			cars2.isDialoguePoint = cars2.isShowRoomPoint = true;
			cars2.carActivationController = CityAny<CarActivationController>();
			cars2.sentenceList = new[] { "Buy a car here, then take a taxi passenger." };

			// The passenger starts with its script and its agent disabled and a kinematic body;
			// the pickup point holds it.
			AIPassenger passenger = At(Obj("Passenger", story), 24, 0, 8).AddComponent<AIPassenger>();
			passenger.enabled = false;
			passenger.animator = passenger.gameObject.AddComponent<Animator>();
			passenger.rigidBody = passenger.gameObject.AddComponent<Rigidbody>();
			passenger.rigidBody.isKinematic = true;
			passenger.navMeshAgent = passenger.gameObject.AddComponent<NavMeshAgent>();
			passenger.navMeshAgent.enabled = false;
			passenger.gameObject.AddComponent<CapsuleCollider>();
			GuideText pickup = next("Pickup", story, 24, 4);
			pickup.Id = 4;
			pickup.isPassengerPoint = true;
			pickup.aiPassenger = passenger;
			GuideText drop = next("Drop", story, 80, 25);
			drop.Id = 5;
			drop.isPassengerDrop = drop.isMoneyRecieve = true;
			drop.moneyGive = 300;
			GuideText weapons = next("Weapons", story, 80, 60);
			weapons.Id = 6;
			weapons.isWeaoponPickUpPoint = weapons.isFadeScreen = true;
			// Main chain: welcome, pizza, showroom, pickup, drop, weapons, then the end.
			welcome.nextPoint = new[] { pizza.gameObject };
			cars2.nextPoint = new[] { pickup.gameObject };
			pickup.nextPoint = new[] { drop.gameObject };
			drop.nextPoint = new[] { weapons.gameObject };

			// The gym: its door leads in, each exercise point puts the hero on its machine, the exit
			// leads out.
			GameObject gym = Obj("Gym", story, false);
			GymController machines = gym.AddComponent<GymController>();
			machines.animator = gym.AddComponent<Animator>();
			// Index 0 is the gym's inside spot and indices 1 to 3 are the machines. The exercises
			// below read them in that order.
			machines.exercisePositions = new[] { spot("GymInside", 200, 0), spot("BicepBench", 204, 0), spot("WeightBench", 204, 4), spot("Treadmill", 200, 4) };
			GuideText gymDoor = next("GymDoor", story, 60, 60);
			gymDoor.Id = 7;
			gymDoor.isGymDoor = true;
			gymDoor.GymInterior = gym;
			gymDoor.exercisePoint = new[] { machines.exercisePositions[0] };
			GuideText gymExit = point(Obj("Exit", gym), 196, 0);
			gymExit.isGymDoorExit = gymExit.isMainControl = true;
			gymExit.GymInterior = gym;
			gymExit.exercisePoint = new[] { spot("GymOutside", 60, 54) };
			// Exercise i takes machine i + 1's x and its z minus one, so Bicep, at the bench's
			// 204, 0, becomes 204, -1. Each exercise leads only to the gym exit.
			GuideText[] exercises = new[] { "Bicep", "Weight", "Running" }.Select((k, i) =>
			{
				Transform at = machines.exercisePositions[i + 1];
				GuideText e = point(Obj(k, gym), at.position.x, at.position.z - 1);
				e.isExercisePoint = true;
				e.isBicep = i == 0;
				e.isWeight = i == 1;
				e.isRunning = i == 2;
				e.exercisePoint = new[] { at };
				e.nextPoint = new[] { gymExit.gameObject };
				return e;
			}).ToArray();
			// The gym door leads to all three exercises and to the exit.
			gymDoor.nextPoint = exercises.Select(e => e.gameObject).Concat(new[] { gymExit.gameObject }).ToArray();

			GameObject club = Obj("Club", story, false);
			GuideText clubDoor = next("ClubDoor", story, 40, 80);
			clubDoor.Id = 8;
			clubDoor.isClubePoint = true;
			clubDoor.clubInterior = club;
			clubDoor.exercisePoint = new[] { spot("ClubInside", 300, 0) };
			GuideText clubExit = point(Obj("Exit", club), 296, 0);
			clubExit.isClubePointExit = clubExit.isMainControl = true;
			clubExit.clubInterior = club;
			clubExit.exercisePoint = new[] { spot("ClubOutside", 40, 74) };
			clubDoor.nextPoint = new[] { clubExit.gameObject };
			// The gym exit leads to the club door, the club exit to the house door, and both the
			// house exit and the weapons point lead to the end.
			gymExit.nextPoint = new[] { clubDoor.gameObject };

			GameObject house = Obj("House", story, false);
			GuideText houseDoor = next("HouseDoor", story, 20, 90);
			houseDoor.Id = 9;
			houseDoor.isDoorPoint = houseDoor.isEnterDoor = true;
			houseDoor.houseInetrior = house;
			houseDoor.playerPosition = new[] { spot("HouseInside", 400, 0) };
			GuideText houseExit = point(Obj("Exit", house), 396, 0);
			houseExit.isDoorPoint = houseExit.isExitDoor = true;
			houseExit.houseInetrior = house;
			houseExit.playerPosition = new[] { spot("HouseOutside", 20, 84) };
			GuideText end = next("End", story, 0, 90);
			end.Id = 10;
			end.isDialoguePoint = end.isMoneyRecieve = true;
			end.moneyGive = 500;
			end.sentenceList = new[] { "Well done. The city is yours." };
			// The end point gets an empty nextPoint array rather than none.
			end.nextPoint = new GameObject[0];
			houseDoor.nextPoint = new[] { houseExit.gameObject };
			houseExit.nextPoint = weapons.nextPoint = new[] { end.gameObject };
			clubExit.nextPoint = new[] { houseDoor.gameObject };
			// After the pizza the city opens: the arrow leads to the showroom; gym, club and house are open too.
			pizza.nextPoint = new[] { cars2.gameObject, gymDoor.gameObject, clubDoor.gameObject, houseDoor.gameObject };
		}

		// Helpers: the small scripts a scene sets on cameras, props and panels.
		static void BuildHelpers()
		{
			GameObject helpers = Obj("Helpers");
			CameraSwitch cams = Obj<CameraSwitch>("Cameras", helpers);
			// Only the front camera starts active, and each of the three gets a Camera.
			cams.objects = new[] { Obj("Front", cams.gameObject), Obj("Side", cams.gameObject, false), Obj("Top", cams.gameObject, false) };
			foreach (GameObject c in cams.objects)
				c.AddComponent<Camera>();
			cams.text = Label("Name", cams.gameObject);
			Obj<LevelReset>("Reset", helpers);

			GameObject blast = At(Obj("Blast", helpers), 50, 0, -20);
			// The blast's ActiveOtherParticle holds an inactive Explosion object that carries an
			// ExplosionForce.
			blast.AddComponent<ActiveOtherParticle>().Obj = Obj("Explosion", blast, false);
			blast.GetComponent<ActiveOtherParticle>().Obj.AddComponent<ExplosionForce>();
			GameObject crate = At(Obj("Crate", helpers), 52, 0, -20);
			crate.AddComponent<BoxCollider>();
			crate.AddComponent<Rigidbody>();
			At(Obj("Debris", helpers), 48, 0, -20).AddComponent<DestroyObject>();

			AnimController dancer = Obj<AnimController>("Dancer", helpers, false);
			dancer.gameObject.AddComponent<Animator>();
			dancer.gameObject.AddComponent<ActiveStateToggler>();
			Wire(dancer, "fixedPosition", At(Obj("DanceFloor", helpers), 0, 0, -40).transform);
			Obj<AnimationPlay>("Flag", helpers).gameObject.AddComponent<Animation>();
			CharacterStuntControl stunt = Obj<CharacterStuntControl>("Stuntman", helpers);
			Wire(stunt, "anim", stunt.gameObject.AddComponent<Animator>());
			Wire(stunt, "particle", Obj<ParticleSystem>("Dust", stunt.gameObject).gameObject);
			Wire(stunt, "other", new[] { Obj("Double", helpers, false) });
			Obj<ChangeColor>("Lamp", helpers).gameObject.AddComponent<Light>();
			Obj<ChangeColor>("Bench", helpers).gameObject.AddComponent<MeshRenderer>();
			GameObject tram = At(Obj("Tram", helpers), 0, 0, -26);
			tram.AddComponent<MoveBetweenPoints>();
			// The statue looks at the tram, which moves between points.
			At(Obj("Statue", helpers), 0, 0, -30).AddComponent<LookAtHead>().target = tram.transform;
			Obj<RotateObject>("Fan", helpers).speed = 90;
			MainMenuCamera show = At(Obj("ShowCamera", helpers), 0, 10, -10).AddComponent<MainMenuCamera>();
			show.target = At(Obj("Look", helpers), 0, 2, -14).transform;
			Obj<PlaceTargetWithMouse>("Marker", helpers);
			Obj<ApplicationManager>("App", helpers);
			AdsTest_GT ads = Obj<AdsTest_GT>("AdsTest", helpers);
			ads.MainMenuPannel = Obj("MainMenu", ads.gameObject);
			ads.selectionPannel = Obj("Selection", ads.gameObject, false);
			// The scenery controller is centred on its own object with radius 40.
			SceneObjectController scenery = At(Obj("Scenery", helpers), 0, 0, 50).AddComponent<SceneObjectController>();
			scenery.areaCenterPoint = scenery.transform;
			scenery.radius = 40;
		}

		/// <summary>The first component of that type in the scene, on an active object or not.</summary>
		static T CityAny<T>() where T : Component
		{
			// Scans every object that EngineHost.Objects returns, inactive or not, and yields null
			// when none has the component.
			return EngineHost.Objects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

	}
}
