/*
 * Builds the play scene for the mode chosen in GlobalConstant.Mode. Awake registers the shared
 * Instance and zeroes the per-round globals. Start then enables that mode's environment from its
 * handler group, spawns or enables the player at the level's spawn point, points the vehicle
 * camera at it with the car's own view settings, and starts the matching music. Per-level arrays
 * are indexed by GlobalConstant.currentLevel. Other scripts read MainPlayer, CompleteScene and
 * arrowManager after Start, and Update lets the R key lift the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their Start onward; a second instance
	/// would replace it.
	/// </summary>
	public static GameController Instance;

	/// <summary>
	/// Character objects. In open world the selected index names an object already in the scene,
	/// which is enabled and moved. Shooting mode instantiates element 0 as a prefab.
	/// </summary>
	public GameObject[] player;
	/// <summary>
	/// Vehicle prefabs indexed by the saved selected vehicle; chase, racing, stunt and mega ramp
	/// type 3 use them.
	/// </summary>
	public GameObject[] playerCar;

	/// <summary>
	/// Scene objects for open world; every entry of vehicleFirst is enabled when the mode starts.
	/// </summary>
	[System.Serializable]
	public class OpenWorldHandler
	{
		public GameObject enviorment;
		public Transform envPos;
		public Transform playerPos;
		public GameObject AIControl;
		public float player_y;
		public GameObject firstPoint;
		public GameObject[] vehicleFirst;

	}

	public OpenWorldHandler openWorldHandler;

	/// <summary>
	/// Arrays here are indexed by currentLevel, so playerCarPos, player_y and finisedPoint each
	/// need an entry for every chase level.
	/// </summary>
	[System.Serializable]
	public class ChaseModeHandler
	{
		public GameObject enviornment;
		public Transform envPos;
		public Transform[] playerCarPos;
		public float[] player_y;
		public int[] numberOfPOliceCar;
		public GameObject[] finisedPoint;
	}


	public ChaseModeHandler chaseModeHandler;

	/// <summary>
	/// Start instantiates one entry of Ramps picked at random, and vehicleType chooses between
	/// monsterTruck, funnyVehicle and the player's own car.
	/// </summary>
	[System.Serializable]
	public class MegaRampHandler
	{
		public GameObject enviorment;
		public GameObject[] Ramps;
		public Transform envPos;
		public Transform playerCarPos;
		public float player_y;
        public GameObject[] levelObject;

		public GameObject[] funnyVehicle;
		public GameObject[] monsterTruck;
	}

	public MegaRampHandler megaRampHandler;

	/// <summary>
	/// Per-level data indexed by currentLevel: spawn point and yaw, target count, bullet budget,
	/// time limit and the target group to enable.
	/// </summary>
	[System.Serializable]
	public class ShootingModeHandler
	{
		public GameObject enviornment;
		public Transform envPos;
		public Transform[] playerPos;
		public float[] player_y;
		public int[] totalTagert;
		public int[] totalBullets;
		public float[] totaltime;

		public GameObject[] shootObject;

		public Transform[] shootObjectPos;

	}
	public ShootingModeHandler shootingModeHandler;

	/// <summary>
	/// infoItem is filled at runtime from the spawned car, and the car's target is then set to
	/// firstCheckPoint.
	/// </summary>
	[System.Serializable]
	public class RacingModeHandler
	{	
		public GameObject enviornment;
		public Transform envPos;
		public Transform playerPos;
		public float player_y;
		public GameObject gamePlayUI;
		public InfoItem infoItem;
		public Transform firstCheckPoint;
		public GameObject postionManager;
	}
	public RacingModeHandler racingModeHandler;

	/// <summary>
	/// levelStunts and playerPos are indexed by currentLevel, and the spawn takes the chosen
	/// point's local rotation.
	/// </summary>
	[System.Serializable]
	public class StuntModeHandler
	{
		public GameObject enviorment;
		public Transform envPos;
		public GameObject[] levelStunts;
		public GameObject[] playerPos;
	}
	public StuntModeHandler stuntModeHandler;

	public GameObject Canvas;
	public GameObject mainControlPannel;
	public GameObject camera;
	/// <summary>
	/// Holds the active environment: the random ramp instance in mode 2, the shooting environment
	/// in mode 3 and the open-world environment in mode 6.
	/// </summary>
	[HideInInspector]

	public GameObject CompleteScene;
	/// <summary>
	/// The spawned player's transform; the shooting case never assigns it.
	/// </summary>
	[HideInInspector]

	public Transform MainPlayer;
	[HideInInspector]

	public ArrowManager arrowManager;

	private GameObject playerObj;
	private CarComponents carComponents;

	/// <summary>
	/// When set, Awake overwrites the saved character and gun with testCharacter and testGun before
	/// Start reads the selection.
	/// </summary>
	[SerializeField]
	bool isTestMode;

	[SerializeField]
	int testCharacter;

	[SerializeField]
	int testGun;



	/// <summary>
	/// Static globals keep their values across scene loads, so the round flags and counters are
	/// cleared here. Awake runs before Start, so the shooting values assigned in Start are not
	/// wiped.
	/// </summary>
	void Awake ()
 	{
		Instance = this;

		if(isTestMode)
		{
			Data.Instance.SetSelectedCharacter (testCharacter);
			Data.Instance.SetSelectedGun (testGun);
		}

 		GlobalConstant.isWorngWay = false;
		GlobalConstant.isGameSuccess = false;
		GlobalConstant.totalKill = 0;
		GlobalConstant.targetKill =0;
		GlobalConstant.totalBulletSM = 0;
		GlobalConstant.totalTime = 0;
		GlobalConstant.isGameOver = false;

        

    }

	/// <summary>
	/// Each case enables its environment, clears isTagChanged, shows the Canvas, places the player
	/// and turns on the camera. A Mode with no case, such as 5, sets up nothing. Example: chase at
	/// currentLevel 2 spawns at playerCarPos[2] with yaw player_y[2] and enables finisedPoint[2].
	/// </summary>
	void Start ()
	{
		/*
		*Open World = 6,
        *Chase = 1,
        *Mega Ramp = 2,
		*Shooting = 3,
        *Racing = 4,
        *deeptRace = 5,
        *Stunt = 7,
        */
		switch(GlobalConstant.Mode)
		{
			case 1: 
			chaseModeHandler.enviornment.SetActive(true);
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			playerObj = Instantiate(playerCar[Data.Instance.GetSelectedVehicle()],chaseModeHandler.playerCarPos[GlobalConstant.currentLevel].transform.position,Quaternion.Euler(0,chaseModeHandler.player_y[GlobalConstant.currentLevel],0));
			MainPlayer = playerObj.transform;
			carComponents = playerObj.GetComponent<CarComponents>();
			chaseModeHandler.finisedPoint[GlobalConstant.currentLevel].SetActive(true);
			// The follow camera copies distance, height and angle from the spawned car's
			// CarComponents, so each vehicle prefab sets its own framing and must carry that
			// component.
			AIContoller.manager.vehicleCamera.target = MainPlayer;
			AIContoller.manager.vehicleCamera.distance = carComponents.cameraViewSetting.distance;
			AIContoller.manager.vehicleCamera.height = carComponents.cameraViewSetting.height;
			AIContoller.manager.vehicleCamera.Angle = carComponents.cameraViewSetting.Angle;
			camera.SetActive(true);
			SoundManger.Instance.RaceModeSoundplay();
			break;

			case 2:
			// Random.Range with int arguments excludes the upper bound, so three ramps give index
			// 0, 1 or 2.
			CompleteScene = Instantiate(megaRampHandler.Ramps[Random.Range(0,megaRampHandler.Ramps.Length)],megaRampHandler.envPos.transform.position,megaRampHandler.envPos.transform.rotation);
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			// 1 spawns a random monster truck, 2 a random funny vehicle and 3 the selected car.
			switch(GlobalConstant.vehicleType)
			{
				case 1:
				playerObj = Instantiate(megaRampHandler.monsterTruck[Random.Range(0,megaRampHandler.monsterTruck.Length)],megaRampHandler.playerCarPos.transform.position,Quaternion.Euler(0,megaRampHandler.player_y,0));
				break;

				case 2:
				playerObj = Instantiate(megaRampHandler.funnyVehicle[Random.Range(0,megaRampHandler.funnyVehicle.Length)],megaRampHandler.playerCarPos.transform.position,Quaternion.Euler(0,megaRampHandler.player_y,0));
				break;

				case 3:
				playerObj = Instantiate(playerCar[Data.Instance.GetSelectedVehicle()],megaRampHandler.playerCarPos.transform.position,Quaternion.Euler(0,megaRampHandler.player_y,0));
				break;
			}
			MainPlayer = playerObj.transform;
			carComponents = playerObj.GetComponent<CarComponents>();
			AIContoller.manager.vehicleCamera.target = MainPlayer;
			AIContoller.manager.vehicleCamera.distance = carComponents.cameraViewSetting.distance;
			AIContoller.manager.vehicleCamera.height = carComponents.cameraViewSetting.height;
			AIContoller.manager.vehicleCamera.Angle = carComponents.cameraViewSetting.Angle;
			camera.SetActive(true);
			megaRampHandler.enviorment.SetActive(true);
			SoundManger.Instance.RaceModeSoundplay();
			break;

			case 3:
			shootingModeHandler.enviornment.SetActive(true);
			CompleteScene = shootingModeHandler.enviornment;
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			// Spawns player[0] whichever character is selected. It does not set MainPlayer or aim
			// the vehicle camera.
			playerObj = Instantiate(player[0],shootingModeHandler.playerPos[GlobalConstant.currentLevel].transform.position,Quaternion.Euler(0,shootingModeHandler.player_y[GlobalConstant.currentLevel],0));
			shootingModeHandler.shootObject[GlobalConstant.currentLevel].SetActive(true);
			camera.SetActive(true);
			// The level's bullet budget replaces ammoCount, so any ammo carried in is overwritten:
			// a level with 30 bullets starts with ammoCount 30.
			GlobalConstant.totalBulletSM = shootingModeHandler.totalBullets[GlobalConstant.currentLevel];
			GlobalConstant.ammoCount = GlobalConstant.totalBulletSM;
			GlobalConstant.totalTime = shootingModeHandler.totaltime[GlobalConstant.currentLevel];
			GlobalConstant.targetKill = shootingModeHandler.totalTagert[GlobalConstant.currentLevel];
			camera.transform.rotation = Quaternion.Euler(0,shootingModeHandler.player_y[GlobalConstant.currentLevel],0);
			GameUI.Instance.targetKill.text = shootingModeHandler.totalTagert[GlobalConstant.currentLevel]+string.Empty;
			SoundManger.Instance.GamePlay();
			break;

			case 4:
			racingModeHandler.enviornment.SetActive(true);
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			playerObj = Instantiate(playerCar[Data.Instance.GetSelectedVehicle()],racingModeHandler.playerPos.transform.position,Quaternion.Euler(0,racingModeHandler.player_y,0));
			MainPlayer = playerObj.transform;
			racingModeHandler.infoItem = MainPlayer.GetComponent<InfoItem>();
			MainPlayer.GetComponent<InfoItem>().target = racingModeHandler.firstCheckPoint;
			racingModeHandler.postionManager.SetActive(true);
			carComponents = playerObj.GetComponent<CarComponents>();
			AIContoller.manager.vehicleCamera.target = MainPlayer;
			AIContoller.manager.vehicleCamera.distance = carComponents.cameraViewSetting.distance;
			AIContoller.manager.vehicleCamera.height = carComponents.cameraViewSetting.height;
			AIContoller.manager.vehicleCamera.Angle = carComponents.cameraViewSetting.Angle;
			camera.SetActive(true);
			// For the first second the car runs under physics; CarBodyStatic then makes its
			// Rigidbody kinematic and shows the race UI.
			Invoke("CarBodyStatic",1f);
			SoundManger.Instance.RaceModeSoundplay();
			break;

			case 6:
			// The 500-coin grant is given once per saved profile, guarded by a persisted flag.
			if(!Data.Instance.GetMoneyReceivedOneTime())
			{
				Data.Instance.SetMoneyReceivedOneTime(true);
				Data.Instance.SetCoins(Data.Instance.GetCoins() + 500);
			}

			SceneActive();
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			openWorldHandler.firstPoint.SetActive(true);
			openWorldHandler.AIControl.SetActive(true);
			// The selected character is an existing scene object. It is enabled and teleported to
			// playerPos rather than instantiated, and its rotation is left unchanged.
			playerObj = player[Data.Instance.GetSelectedCharacter()];
			playerObj.SetActive(true);
			MainPlayer = playerObj.transform;
			MainPlayer.position = openWorldHandler.playerPos.transform.position;
			
			arrowManager = MainPlayer.GetComponent<ArrowManager>();
			arrowManager.target=openWorldHandler.firstPoint.transform;
			camera.SetActive(true);

			for(int c = 0;c<openWorldHandler.vehicleFirst.Length;c++)
			{
				openWorldHandler.vehicleFirst[c].SetActive(true);
			}
			SoundManger.Instance.GamePlay();
			break;

			case 7:
			GlobalConstant.isTagChanged = false;
			Canvas.SetActive(true);
			// localRotation equals the world rotation only when the spawn point's parent is
			// unrotated.
			playerObj = Instantiate(playerCar[Data.Instance.GetSelectedVehicle()],stuntModeHandler.playerPos[GlobalConstant.currentLevel].transform.position,stuntModeHandler.playerPos[GlobalConstant.currentLevel].transform.localRotation);
			MainPlayer = playerObj.transform;
			carComponents = playerObj.GetComponent<CarComponents>();
			AIContoller.manager.vehicleCamera.target = MainPlayer;
			AIContoller.manager.vehicleCamera.distance = carComponents.cameraViewSetting.distance;
			AIContoller.manager.vehicleCamera.height = carComponents.cameraViewSetting.height;
			AIContoller.manager.vehicleCamera.Angle = carComponents.cameraViewSetting.Angle;
			camera.SetActive(true);
			stuntModeHandler.levelStunts[GlobalConstant.currentLevel].SetActive(true);

			stuntModeHandler.enviorment.SetActive(true);
			SoundManger.Instance.RaceModeSoundplay();
			break;
		}

		

		

	}

	/// <summary>
	/// Gate for ResetPlayerPos. The first call lifts the player 5 units and shifts it 0.5 along z,
	/// so (10, 2, 4) becomes (10, 7, 4.5). Later calls move nothing until ResetTimer reopens the
	/// gate.
	/// </summary>
	bool timecheck = true;
	public void ResetPlayerPos()
	{
		
		if(timecheck)
		{
			
			timecheck=false;
			playerObj.transform.position = new Vector3(playerObj.transform.position.x,playerObj.transform.position.y+5f,playerObj.transform.position.z+0.5f);
		}
		// Scheduled on every call, even while the gate is closed, so rapid presses queue several
		// ResetTimer calls.
		Invoke("ResetTimer",2f);
		
	}
	/// <summary>
	/// Reopens the gate. CancelInvoke with no arguments drops every Invoke still pending on this
	/// component, including extra ResetTimer calls and a pending CarBodyStatic.
	/// </summary>
	void ResetTimer()
	{
		
		timecheck=true;
		CancelInvoke();
	}

	public void CarBodyStatic()
	{
		MainPlayer.GetComponent<Rigidbody>().isKinematic = true;

		racingModeHandler.gamePlayUI.SetActive(true);
	}
	public void SceneActive()
	{
		openWorldHandler.enviorment.SetActive(true);
		CompleteScene = openWorldHandler.enviorment;
	}


	void Update()
	{
		if(Input.GetKeyDown(KeyCode.R))
		{
			ResetPlayerPos();
		}
	}
}
