/*
 * Builds the gameplay scene's object tree for every mode. BuildWorld makes the controller,
 * traffic, weapon pool, UI canvas and touch controls first, then four characters from WorldPlayer,
 * the main camera, four player cars, and one handler per mode, and stores the results in the
 * class's static fields players, gameController and gameUI. Each mode handler puts its own
 * inactive environment under World at its own offset: open world at the origin, chase at x 3000,
 * mega ramp at x 6000, shooting at x 9000, racing at z 20000 and stunt at z -20000. WorldCar,
 * WorldTrigger, WorldBlock and the other helpers return the objects they make, so that callers can
 * chain them and link them into fields.
 */
using System.Linq;
using System.Reflection;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		// Levels of chase, shooting and stunt; characters and cars of the shop (as the menu offers them).
		const int WorldLevels = 5, WorldCharacters = 4, WorldCars = 4;
		// The rope aims at walls on 23 and 12, bodies on 15 and vehicles on 16.
		const int WallLayer = 23, VehicleLayer = 16;

		/// <summary>
		/// The gameplay scene's controller (GameController) with every mode's handler, its UI
		/// (GameUI), sound, traffic manager and camera (MainCamera), the player characters
		/// (Players/Player0..), the modes' worlds (World/OpenWorld, Chase, MegaRamp, Shooting,
		/// Racing, Stunt) and the prefabs they spawn (Prefabs/...).
		/// </summary>
		static void BuildWorld()
		{
			GameController gc = Obj<GameController>("GameController");
			GameObject traffic = Obj("Traffic");
			// The AI's vehicleCamera is set further down, once the main camera object exists.
			AIContoller ai = traffic.AddComponent<AIContoller>();
			traffic.AddComponent<GameControl>();
			Sound();
			// The object pool sits on the same object as the WeaponSystem.
			Obj<WeaponSystem>("WeaponSystem").gameObject.AddComponent<ObjectPool>();

			// The UI: a canvas the controller shows in every mode.
			GameUI ui = Obj<GameUI>("GameUI", null, false);
			// Panels is active itself, but it shows nothing until the canvas above it is switched
			// on.
			GameObject panels = Obj("Panels", ui.gameObject);
			ui.panels.money = Label("Money", panels, "0");
			// The out-of-ammo panel starts hidden.
			ui.panels.AmmoOutPannel = Obj("AmmoOut", panels, false);
			// The game-over object holds the message label, fills panels.gameOver, and further
			// down also gets the ad caller.
			GameOvertTextType over = Obj<GameOvertTextType>("GameOver", panels, false);
			over.txt = Label("Message", over.gameObject);
			ui.panels.gameOver = over.gameObject;
			ui.panels.gameSuccess = Obj("GameSuccess", panels, false);
			// MissionFail is not linked into the UI. It goes to the crowd men of the mega ramp and
			// stunt modes through WorldMan.
			GameObject missionFail = Obj("MissionFail", panels, false);
			ui.targetKill = Label("TargetKill", ui.gameObject);
			// The way home: the pause menu's loader.
			Obj<PauseMenu>("Pause", Obj("Loader", ui.gameObject).AddComponent<SceneAndURLLoader>().gameObject);
			GameObject controls = Obj("Controls", ui.gameObject);
			// The order matters: WorldPlayer links buttons 0 to 3 to the rope, jump-to-ground,
			// area-magic and laser-magic fields. All four characters share these same Button
			// instances.
			Button[] buttons = new[] { "Rope", "JumpToGround", "AreaMagic", "LaserMagic" }.Select(n => Btn(n, controls)).ToArray();
			TouchController touch = controls.AddComponent<TouchController>();
			touch.touchZones = new[] { "punch", "kick", "Fire", "Reload", "Switch", "Aim", "Run", "Jump", "Enter", "Dance", "Exercise" }
				.Select(n => new TouchZone { getButtonName = n, emuKey = n == "punch" ? KeyCode.X : n == "kick" ? KeyCode.Z : n == "Jump" ? KeyCode.Space : KeyCode.None }).ToArray();
			touch.sticks = new[] { new TouchStick() };

			GameObject prefabs = Obj("Prefabs");
			// The game-over panel gets an ad caller at the GameEnd location, built with what
			// AdLoading makes under Prefabs.
			AddAdsCaller(over.gameObject, AdsCallerGT.AdLocation.GameEnd, AdLoading(prefabs));
			// Every character's rope controller receives these four magic prefabs in this order as
			// its magicParticleEffects.
			GameObject[] magic = new[] { "MagicBall", "Laser", "AreaMagic1", "AreaMagic2" }.Select(n => Prefab(n, prefabs)).ToArray();
			GameObject ropeHit = Prefab("RopeHit", prefabs);

			// The characters, one per shop character, inactive until chosen; each has its own camera, made
			// before the vehicle camera so that on foot Camera.main is the hero's.
			GameObject playersRoot = Obj("Players");
			// Player0 to Player3, one for each index from 0 to WorldCharacters - 1.
			players = Enumerable.Range(0, WorldCharacters).Select(i => WorldPlayer(i, playersRoot, buttons, magic, ropeHit)).ToArray();
			// The main camera is a root object that starts inactive.
			GameObject cam = Obj("MainCamera", (GameObject)null, false);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			// The vehicle camera is on the same object as the main camera, and the traffic AI is
			// given it.
			ai.vehicleCamera = cam.AddComponent<VehicleCamera>();

			gc.player = players;
			// Car0 to Car3 are prefabs under Prefabs, each set up by WorldPlayerCar.
			gc.playerCar = Enumerable.Range(0, WorldCars).Select(i => WorldPlayerCar(Prefab("Car" + i, prefabs))).ToArray();
			gc.Canvas = ui.gameObject;
			gc.mainControlPannel = controls;
			gc.camera = cam;
			GameObject world = Obj("World");
			// The race panel starts hidden. WorldRacing adds the countdown to it and hands it back
			// as gamePlayUI.
			GameObject race = Obj("Race", ui.gameObject, false);
			gc.openWorldHandler = WorldOpen(world, prefabs);
			gc.chaseModeHandler = WorldChase(world, cam);
			gc.megaRampHandler = WorldMegaRamp(world, prefabs, missionFail);
			gc.shootingModeHandler = WorldShooting(world);
			gc.racingModeHandler = WorldRacing(world, race);
			gc.stuntModeHandler = WorldStunt(world, cam, missionFail);
			gameController = gc;
			gameUI = ui;
		}

		/// <summary>A selectable character with what its scripts reach: body, hands, feet, camera, rope, arrow, bag, clothes.</summary>
		static GameObject WorldPlayer(int i, GameObject parent, Button[] buttons, GameObject[] magic, GameObject ropeHit)
		{
			// The character is made an engine prefab, so its scripts are not active until the game
			// uses it.
			GameObject p = EngineHost.Prefab(Obj("Player" + i, parent));
			p.tag = "Player";
			Animator anim = p.AddComponent<Animator>();
			p.AddComponent<Rigidbody>();
			p.AddComponent<CapsuleCollider>();
			AudioSource audio = p.AddComponent<AudioSource>();
			ThirdPersonUserControl user = p.AddComponent<ThirdPersonUserControl>();
			p.AddComponent<HeadLookController>();
			// The character's camera sits 2.5 up and 4 behind. It is tagged MainCamera like the
			// shared camera, and the user control gets its transform.
			GameObject cam = At(Obj("Camera", p), 0, 2.5f, -4);
			cam.tag = "MainCamera";
			user.cam = cam.AddComponent<Camera>().transform;
			GameObject guns = Obj("Guns", p);
			// Two gun slots, Gun0 and Gun1.
			user.guns = Objs("Gun", guns, 2);
			// The purchase list starts holding only index 0.
			p.AddComponent<WeaponController>().purchaseWeaponList = new[] { 0 };

			HealthController health = p.AddComponent<HealthController>();
			// The blood object starts hidden. It is spawned at BloodPoint, 1.2 up.
			health.bloodparticle = Obj("Blood", p, false);
			health.particlePos = At(Obj("BloodPoint", p), 0, 1.2f, 0).transform;
			SwimmingController swim = p.AddComponent<SwimmingController>();
			swim.animator = anim;
			swim.audioSource = audio;
			swim.noSkybox = new Material();
			p.AddComponent<FootStepController>();

			// The hand also serves as the rope's throwPoint.
			GameObject hand = At(Obj("Hand", p), 0.4f, 1.2f, 0.3f);
			hand.tag = "fightingOrgan";
			hand.AddComponent<SphereCollider>().radius = 0.15f;
			GameObject foot = At(Obj("Foot", p), 0, 0.3f, 0.4f);
			foot.tag = "Kick";
			// The kick sphere starts disabled. It reaches FightController through Wire, which sets
			// fields by their exact name, private ones included.
			SphereCollider kick = foot.AddComponent<SphereCollider>();
			kick.radius = 0.2f;
			kick.enabled = false;
			FightController fight = p.AddComponent<FightController>();
			fight.punchSound = new[] { WorldClip("punch") };
			fight.kickSound = new[] { WorldClip("kick") };
			Wire(fight, "KickCollider", kick);

			LineRenderer rope = Obj<LineRenderer>("Rope", p);
			rope.material = new Material();
			// Each name must match the field's name exactly, spelling included. If GetField finds
			// no field it returns null, and SetValue then throws. The mask sets bits 23, 12, 15
			// and 16: 8388608 + 4096 + 32768 + 65536 = 8491008. The four MagicPoint children all
			// share the local point (0, 1.2, 1).
			Wire(p.AddComponent<RopeThrowController>(), "throwPoint", hand.transform, "wallDistaneChecker", At(Obj("WallChecker", p), 0, 1, 0.3f).transform,
				"leftRaycaster", At(Obj("LeftRay", p), -0.5f, 1, 0.3f).transform, "rightRaycaster", At(Obj("RightRay", p), 0.5f, 1, 0.3f).transform,
				"cam", cam.GetComponent<Camera>(), "lineRender", rope, "layer", (LayerMask)(1 << WallLayer | 1 << 12 | 1 << 15 | 1 << VehicleLayer),
				"RopeThrowSnd", WorldClip("rope"), "RayCasterBtn", buttons[0], "jumpToGroundBtn", buttons[1], "areaMagicBtn", buttons[2], "laserMAgicBtn", buttons[3],
				"Trails", Obj("Trails", p, false), "hitPointVehicle", At(Obj("VehicleHitPoint", p), 0, 1, 1).transform, "magicParticleEffects", magic,
				"particlesSpawnPoints", Objs("MagicPoint", p, 4).Select(m => At(m, 0, 1.2f, 1).transform).ToArray(),
				"lookAtPoint", At(Obj("LookAt", p), 0, 1.2f, 10).transform, "hitgameObjprefab", ropeHit);

			ArrowManager arrow = p.AddComponent<ArrowManager>();
			arrow.arrow = At(Obj("Arrow", p), 0, 2.5f, 0);
			// The bag starts hidden, 0.3 behind the character at hip height.
			arrow.bag = At(Obj("Bag", p, false), 0, 1.2f, -0.3f);
			CharaterUpgradeController clothes = p.AddComponent<CharaterUpgradeController>();
			// Three skins, three shirts and three pents, so nine clothes in all, each given a
			// SkinnedMeshRenderer below.
			clothes.skins = Objs("Skin", Obj("Skins", p), 3);
			clothes.shirts = Objs("Shirt", Obj("Shirts", p), 3);
			clothes.pents = Objs("Pent", Obj("Pents", p), 3);
			foreach (GameObject cloth in clothes.skins.Concat(clothes.shirts).Concat(clothes.pents))
				cloth.AddComponent<SkinnedMeshRenderer>();
			p.AddComponent<CullingObject>();
			return p;
		}

		static GameController.OpenWorldHandler WorldOpen(GameObject world, GameObject prefabs)
		{
			GameObject env = Obj("OpenWorld", world, false);
			// Without a call to At, the open world stays at the World origin.
			var h = new GameController.OpenWorldHandler { enviorment = env, envPos = env.transform, playerPos = Obj("PlayerStart", env).transform };
			// A hidden trigger at (10, 0, 30).
			h.firstPoint = At(Obj("FirstPoint", env, false), 10, 0, 30);
			h.firstPoint.AddComponent<BoxCollider>().isTrigger = true;
			h.AIControl = Obj("AIControl", env, false);
			h.AIControl.AddComponent<CreateAI>();
			GameObject vehicles = Obj("Vehicles", env);
			// Three hidden parked cars at x -12, -18 and -24 with z -5. They have AI status but
			// are set to the "Park" state.
			h.vehicleFirst = Enumerable.Range(0, 3).Select(i => WorldCar(At(Obj("Car" + i, vehicles, false), -12 - 6 * i, 0.5f, -5), "Vehicle", VehicleStatus.AI)).ToArray();
			foreach (GameObject car in h.vehicleFirst)
				car.GetComponent<AIVehicle>().myStatue = "Park";

			// Scenery the culling hides and shows: near the start and far off.
			GameObject scenery = Obj("Scenery", env);
			// Each row is an (x, z) pair. Buildings sit at y 10 with a 12×20×12 box centred there,
			// so each one spans y 0 to 20.
			float[,] at = { { -40, -20 }, { 40, -20 }, { 0, -60 }, { 0, -400 }, { 400, 0 }, { -300, 300 } };
			for (int i = 0; i < at.GetLength(0); i++)
			{
				GameObject b = At(Obj("Building" + i, scenery), at[i, 0], 10, at[i, 1]);
				// Putting buildings on layer 23 lets the characters' rope mask hit them.
				b.layer = WallLayer;
				b.AddComponent<MeshRenderer>();
				b.AddComponent<BoxCollider>().size = new Vector3(12, 20, 12);
			}

			// The showroom: cars for sale, the trigger of each bought one and the buy point of each other.
			GameObject showroom = At(Obj("Showroom", env), 60, 0, -60);
			CarActivationController cars = showroom.AddComponent<CarActivationController>();
			// Car i sits at x = 8i, and its EnterTrigger is 2 to the side. BuyPoint i lies at the
			// same x, 5 closer. The three arrays share their indices.
			cars.AllCars = Enumerable.Range(0, 3).Select(i => WorldCar(At(Obj("Car" + i, showroom, false), 8 * i, 0.5f, 0), "Vehicle", VehicleStatus.AI)).ToArray();
			cars.triggerHandler = cars.AllCars.Select(c => WorldTrigger("EnterTrigger", c, 2, 0, 0)).ToArray();
			cars.ParticleBuy = Enumerable.Range(0, 3).Select(i => WorldTrigger("BuyPoint" + i, showroom, 8 * i, 0, -5)).ToArray();
			foreach (GameObject buy in cars.ParticleBuy)
				Obj<ParticleSystem>("Particle", buy);
			return h;
		}

		static GameController.ChaseModeHandler WorldChase(GameObject world, GameObject cam)
		{
			GameObject env = At(Obj("Chase", world, false), 3000, 0, 0);
			// Twelve nodes 100 apart, from z 0 to z 1100.
			Node[] road = WorldRoad(Obj("Road", env), Vector3.zero, new Vector3(0, 0, 100), 12);
			GameObject police = Obj("Police", env);
			for (int i = 0; i < 2; i++)
			{
				// The two police cars sit at x -2 and 2, z -30. They head from node 0 to node 1 at
				// speed 18.
				AIVehicle car = WorldCar(At(Obj("Police" + i, police), 4 * i - 2, 0.5f, -30), "Vehicle", VehicleStatus.AI).GetComponent<AIVehicle>();
				car.currentNode = road[0].transform;
				car.nextNode = road[1].transform;
				car.speed = 18;
			}
			// Level i starts at z = 10i and finishes at z = 500 + 50i, so from 500 to 700. Police
			// count is 1 + i/4 in integer division: levels 0 to 3 get 1 car, level 4 gets 2.
			// player_y is all zeros.
			return new GameController.ChaseModeHandler
			{
				enviornment = env, envPos = env.transform,
				playerCarPos = Enumerable.Range(0, WorldLevels).Select(i => At(Obj("Start" + i, env), 0, 0.5f, 10 * i).transform).ToArray(),
				player_y = new float[WorldLevels],
				numberOfPOliceCar = Enumerable.Range(0, WorldLevels).Select(i => 1 + i / 4).ToArray(),
				finisedPoint = Enumerable.Range(0, WorldLevels).Select(i => WorldSuccess(At(Obj("Finish" + i, env, false), 0, 0, 500 + 50 * i), cam)).ToArray(),
			};
		}

		static GameController.MegaRampHandler WorldMegaRamp(GameObject world, GameObject prefabs, GameObject missionFail)
		{
			GameObject env = At(Obj("MegaRamp", world, false), 6000, 0, 0);
			// The crowd man is the only level object.
			GameObject crowd = At(Obj("Crowd", env), 10, 0, 250);
			WorldMan(crowd, missionFail);
			GameObject ramps = Obj("Ramps", prefabs), trucks = Obj("MonsterTrucks", prefabs), funny = Obj("FunnyVehicles", prefabs);
			return new GameController.MegaRampHandler
			{
				enviorment = env, envPos = At(Obj("RampPos", env), 0, 0, 0).transform, playerCarPos = At(Obj("CarStart", env), 0, 20, -20).transform,
				levelObject = new[] { crowd },
				Ramps = Enumerable.Range(0, 2).Select(i =>
				{
					// Each ramp prefab gets a 10×2×200 block centred at z 100, so it spans z 0 to
					// 200. Its finish trigger lies 100 beyond, at z 300.
					GameObject ramp = Prefab("Ramp" + i, ramps);
					WorldBlock("Ramp", ramp, 0, 10, 100, 10, 2, 200);
					WorldTrigger("FinishPoint", ramp, 0, 0, 300).AddComponent<MegaRampFinishedPoint>();
					return ramp;
				}).ToArray(),
				monsterTruck = Enumerable.Range(0, 2).Select(i => WorldCar(Prefab("Truck" + i, trucks), "P_Vehicle", VehicleStatus.Player)).ToArray(),
				funnyVehicle = Enumerable.Range(0, 2).Select(i => WorldCar(Prefab("Funny" + i, funny), "P_Vehicle", VehicleStatus.Player)).ToArray(),
			};
		}

		static GameController.ShootingModeHandler WorldShooting(GameObject world)
		{
			GameObject env = At(Obj("Shooting", world, false), 9000, 0, 0);
			// The countdown writes to this label, which starts at "00:00".
			Text timer = Label("Timer", Obj("HUD", env), "00:00");
			timer.gameObject.AddComponent<TimerCountDown>().timerText = timer;
			// Level i has 3 + i targets, 2(3 + i) + 4 bullets and 30 + 5i seconds. Level 0 has 3
			// bottles, 10 bullets and 30 s. Level 4 has 7 bottles, 18 bullets and 50 s.
			var h = new GameController.ShootingModeHandler
			{
				enviornment = env, envPos = env.transform,
				playerPos = Enumerable.Range(0, WorldLevels).Select(i => At(Obj("Start" + i, env), 0, 0, 100 * i).transform).ToArray(),
				player_y = new float[WorldLevels],
				totalTagert = Enumerable.Range(0, WorldLevels).Select(i => 3 + i).ToArray(),
				totalBullets = Enumerable.Range(0, WorldLevels).Select(i => 2 * (3 + i) + 4).ToArray(),
				totaltime = Enumerable.Range(0, WorldLevels).Select(i => 30f + 5 * i).ToArray(),
			};
			h.shootObject = Enumerable.Range(0, WorldLevels).Select(i =>
			{
				// Each level's hidden target group lies 20 past its start at z = 100i.
				GameObject targets = At(Obj("Targets" + i, env, false), 0, 0, 100 * i + 20);
				for (int j = 0; j < h.totalTagert[i]; j++)
				{
					// Bottle j of n sits at x = 2j - n. With n = 3 that gives -3, -1 and 1.
					GameObject bottle = WorldBlock("Bottle" + j, targets, 2 * j - h.totalTagert[i], 1, 0, 0.3f, 0.6f, 0.3f);
					BottleEffectController blast = bottle.AddComponent<BottleEffectController>();
					// Each bottle's effect is a hidden child with a particle system. Pos is the
					// bottle's own transform.
					blast.paticleEffect = Obj("Effect", bottle, false);
					blast.paticleEffect.AddComponent<ParticleSystem>();
					blast.Pos = bottle.transform;
				}
				return targets;
			}).ToArray();
			// Positions keep the same order as shootObject, one per level.
			h.shootObjectPos = h.shootObject.Select(t => t.transform).ToArray();
			return h;
		}

		static GameController.RacingModeHandler WorldRacing(GameObject world, GameObject race)
		{
			GameObject env = At(Obj("Racing", world, false), 0, 0, 20000);
			GameObject track = Obj("Track", env);
			// Checkpoints on the nodes, numbered by fives: past 100 when the last is reached.
			Node[] nodes = WorldRoad(track, Vector3.zero, new Vector3(0, 0, 40), 24);
			NodeAssigneHandler assign = track.AddComponent<NodeAssigneHandler>();
			assign.nodes = nodes;
			assign.nodeCounters = nodes.Select((n, i) =>
			{
				n.tag = "Node";
				n.gameObject.AddComponent<BoxCollider>().isTrigger = true;
				NodeCounter counter = n.gameObject.AddComponent<NodeCounter>();
				// Node 0 gets 5, node 1 gets 10, and node 23 gets 120.
				counter.CheckPointNum = 5 * (i + 1);
				return counter;
			}).ToArray();
			// The finish is at 40 × 24 + 20 = 980, which is 60 past the last node.
			WorldTrigger("Finish", env, 0, 0, 40 * 24 + 20).tag = "finishPoint";
			GameObject opponents = Obj("Opponents", env);
			AIVehicle[] rivals = Enumerable.Range(0, 3).Select(i =>
			{
				// The three rivals sit at x -6, 0 and 6, z -4. AutoRunCar starts at node 1, and
				// the car's own AIVehicle is disabled. The rank label's InfoItem targets node 0.
				GameObject car = WorldCar(At(Obj("AICar" + i, opponents), 6 * i - 6, 0.5f, -4), "Vehicle", VehicleStatus.AI);
				AutoRunCar auto = car.AddComponent<AutoRunCar>();
				auto.CurrentNode = nodes[1];
				auto.AIVehicleScript = car.GetComponent<AIVehicle>();
				auto.AIVehicleScript.enabled = false;
				InfoItem info = car.AddComponent<InfoItem>();
				info.aIVehicle = auto.AIVehicleScript;
				info.vehicleRigidbody = car.GetComponent<Rigidbody>();
				info.vehicleControl = car.GetComponent<VehicleControl>();
				info.target = nodes[0].transform;
				info.ShowInfoText = Label("Rank", At(Obj("Label", car), 0, 3, 0));
				return auto.AIVehicleScript;
			}).ToArray();

			// The countdown on the race panel holds the rivals' AIVehicle scripts and a go sound.
			RaceStartCounter countdown = race.AddComponent<RaceStartCounter>();
			countdown.CounterText = Label("Counter", race);
			countdown.goSound = race.AddComponent<AudioSource>();
			countdown.goSound.clip = WorldClip("go");
			countdown.aiCars = rivals;
			// The hidden PositionManager object is handed over as postionManager.
			GameObject positions = Obj("Positions", env, false);
			positions.AddComponent<PositionManager>();
			return new GameController.RacingModeHandler
			{
				enviornment = env, envPos = env.transform, playerPos = At(Obj("Start", env), 0, 0.5f, -12).transform,
				gamePlayUI = race, firstCheckPoint = nodes[0].transform, postionManager = positions,
			};
		}

		static GameController.StuntModeHandler WorldStunt(GameObject world, GameObject cam, GameObject missionFail)
		{
			GameObject env = At(Obj("Stunt", world, false), 0, 0, -20000);
			// Both arrays have one slot per level, five in all.
			var h = new GameController.StuntModeHandler { enviorment = env, envPos = env.transform, levelStunts = new GameObject[WorldLevels], playerPos = new GameObject[WorldLevels] };
			for (int i = 0; i < WorldLevels; i++)
			{
				// Level i starts at x = 300i. Even levels face 0°, odd ones 90°.
				h.playerPos[i] = At(Obj("Start" + i, env), 300 * i, 0.5f, 0);
				h.playerPos[i].transform.localRotation = Quaternion.Euler(0, 90 * (i % 2), 0);
				GameObject level = h.levelStunts[i] = At(Obj("Level" + i, env, false), 300 * i, 0, 0);
				// Two sections: passing the switch shows the second one and its finish.
				GameObject first = Obj("Section0", level), second = Obj("Section1", level, false);
				// The first ramp spans z 10 to 110, and the switch sits at its end, z 110. The
				// second spans z 130 to 230, and the finish is at 240.
				WorldBlock("Ramp", first, 0, 1, 60, 8, 2, 100);
				WorldBlock("Ramp", second, 0, 1, 180, 8, 2, 100);
				// Reaching the switch trigger makes SceneHandler show Section1 and hide Section0.
				SceneHandler swap = WorldTrigger("Switch", first, 0, 0, 110).AddComponent<SceneHandler>();
				swap.activePart = second;
				swap.deactivePart = first;
				swap.nextPoint = WorldSuccess(At(Obj("Finish", second, false), 0, 0, 240), cam);
				// Only level 0 gets the crowd man.
				if (i == 0)
					WorldMan(At(Obj("Crowd", level), 6, 0, 200), missionFail);
			}
			return h;
		}

		// Helpers of the world: they build as the editor sets a scene.

		/// <summary>A car with what the game reaches in one: body, controls, traffic driver, parts, wheels, finish camera.</summary>
		static GameObject WorldCar(GameObject car, string tag, VehicleStatus status)
		{
			// AI cars are tagged "Vehicle" and player cars "P_Vehicle". The vehicle layer, 16, is
			// in the rope's mask.
			car.tag = tag;
			car.layer = VehicleLayer;
			car.AddComponent<Rigidbody>().mass = 1200;
			car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
			car.AddComponent<VehicleControl>();
			AIVehicle ai = car.AddComponent<AIVehicle>();
			ai.vehicleStatus = status;
			// The finish camera is a hidden child camera.
			ai.LastCamera = Obj<Camera>("LastCamera", car, false).gameObject;
			GameObject body = Obj("Body", car);
			// The body carries its own collider, the same size as the car's root box.
			body.tag = "vehicle_collider";
			body.AddComponent<MeshRenderer>();
			body.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
			CarComponents parts = car.AddComponent<CarComponents>();
			parts.cameraViewSetting = new CarComponents.CameraViewSetting { distance = 7, height = 2.5f, Angle = 12 };
			parts.weaponBoxes = Obj("WeaponBoxes", car, false);
			// The second door, seat and 4-unit handle trigger are on the right side, at positive
			// x.
			parts.door2nd = At(Obj("Door2", car), 1, 0.5f, 0).transform;
			parts.sitPoint2 = At(Obj("SitPoint2", car), 0.5f, 0.5f, 0).transform;
			parts.handleTrigger2 = WorldTrigger("HandleTrigger2", car, 1.5f, 0, 0).transform;
			for (int w = 0; w < 4; w++)
				At(Obj("Wheel" + w, car), w % 2 == 0 ? -1 : 1, 0, w < 2 ? 1.5f : -1.5f).AddComponent<WheelCollider>();
			return car;
		}

		/// <summary>A car the player drives in a mode: a racer too, following checkpoints.</summary>
		static GameObject WorldPlayerCar(GameObject car)
		{
			WorldCar(car, "P_Vehicle", VehicleStatus.Player);
			// Unlike the rivals in WorldRacing, the player's InfoItem gets no target.
			InfoItem info = car.AddComponent<InfoItem>();
			info.isPlayer = true;
			info.aIVehicle = car.GetComponent<AIVehicle>();
			info.vehicleRigidbody = car.GetComponent<Rigidbody>();
			info.vehicleControl = car.GetComponent<VehicleControl>();
			return car;
		}

		/// <summary>A road of linked nodes from start, one step apart.</summary>
		static Node[] WorldRoad(GameObject parent, Vector3 start, Vector3 step, int count)
		{
			// Node i sits at start + step × i. With step (0, 0, 40), node 5 is at z 200.
			Node[] nodes = Enumerable.Range(0, count).Select(i => At(Obj("Node" + i, parent), start.x + step.x * i, start.y + step.y * i, start.z + step.z * i).AddComponent<Node>()).ToArray();
			for (int i = 0; i < count; i++)
			{
				// The first node has no previous node and the last has no next. With count 1 both
				// are null, and with count 0 the array is empty.
				nodes[i].previousNode = i > 0 ? nodes[i - 1].transform : null;
				nodes[i].nextNode = i < count - 1 ? nodes[i + 1].transform : null;
			}
			return nodes;
		}

		/// <summary>A finish point: the vehicle entering it shows the point's camera and its sparks.</summary>
		static GameObject WorldSuccess(GameObject point, GameObject cam)
		{
			point.AddComponent<BoxCollider>().isTrigger = true;
			GameSuccessPoint success = point.AddComponent<GameSuccessPoint>();
			// MainCamera is the shared camera. The point's own camera is hidden, 5 up and 10
			// behind.
			success.MainCamera = cam;
			success.PointCamera = At(Obj<Camera>("PointCamera", point, false).gameObject, 0, 5, -10);
			success.successPartcile = Obj("Particle", point, false);
			success.successPartcile.AddComponent<ParticleSystem>();
			return point;
		}

		/// <summary>A man holding watermelons by the track, who claps at the win.</summary>
		static void WorldMan(GameObject parent, GameObject missionFail)
		{
			activateOBjects man = Obj<activateOBjects>("Man", parent);
			man.man = man.gameObject.AddComponent<Animator>();
			man.Missionfail = missionFail;
			// Three hidden watermelons and two hidden effects, each effect with a particle system.
			man.WatermelonObjects = Objs("Watermelon", man.gameObject, 3, false);
			man.effect = Objs("Effect", man.gameObject, 2, false);
			foreach (GameObject e in man.effect)
				e.AddComponent<ParticleSystem>();
		}

		static GameObject WorldTrigger(string name, GameObject parent, float x, float y, float z)
		{
			GameObject go = At(Obj(name, parent), x, y, z);
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
			// A 4×4×4 trigger cube centred on the point, used for enter, buy, handle, finish and
			// switch points.
			box.size = new Vector3(4, 4, 4);
			return go;
		}

		static GameObject WorldBlock(string name, GameObject parent, float x, float y, float z, float sx, float sy, float sz)
		{
			GameObject go = At(Obj(name, parent), x, y, z);
			go.AddComponent<MeshRenderer>();
			// The box is centred on the position, so the block spans half its size each way.
			go.AddComponent<BoxCollider>().size = new Vector3(sx, sy, sz);
			return go;
		}

		static AudioClip WorldClip(string name)
		{
			// A clip that has only its name set.
			return new AudioClip { name = name };
		}
	}
}
