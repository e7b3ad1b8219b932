/*
 * Static fields shared across scripts as game-wide state: mode and level choice, round flags,
 * health, ammo and counters. Statics keep their values across scene loads, so GameController.Awake
 * clears the per-round ones. The initializers below run once, before the type is first used.
 */
using UnityEngine;
using UnityEngine.UI;


public static class GlobalConstant {

	public static bool isAttack;
	public static bool shootPos;
	public static bool isGameOver;
	public static bool runOnFire;
	public static bool isShootControlOn;
	public static float firtFireTime = 0.8f;
	public static float playerHealth = 100f;
	public static float enemyHealth = 100f;
	public static float HpDecRatioPlayer = 2;
	public static float HpDecRatioEnemy = 100;
	public static float hitPower = 5;
	public static bool isFightControlOn = true;
	public static bool isRife;
	public static bool isPistol;
	public static int CurrrentGun;
	public static bool isSwitchButtonPress;
	public static bool isReloadingTime;
	public static bool isEnemyFight;
	public static bool isFastRunnig;
	public static float playerStamina;
	public static bool isOnGunShopingPoint;
	public static bool isbuyItem;
	/// <summary>
	/// Starts at 20. Shooting mode replaces it with the level's bullet budget, and the store adds
	/// to it and saves it.
	/// </summary>
	public static int ammoCount = 20;
	public static bool isAmmoOut;
	public static bool isguide;
	public static bool isChangeControllToFire;


	public static bool isPause;
	public static bool isOnVehicle;

	public static bool isHumanFireOnCar;
	public static bool enemyOnFront;
	public static bool isFireing;
	public static bool inCar;

	public static int watchVideo =1; 

	public static bool InAPP;
	public static bool isGunStor;

	public static bool policeManActive;

	public static bool isOnBike;

	public static bool passengerInCar;

	public static bool isTagChanged;

	public static bool isSwmming;

	public static bool isSwmingSoundOn;

	public static bool isWalkOnWater;

	public static bool isPowerShifting;

	public static int carIndex;

	public static bool isBicepEquipment;

	public static bool isWeightEquipment;

	public static bool isCarInWater;


	public static bool isGunHide;



	public static int notificationCount = 0;
	public static bool isStoreWatch=false;
	public static int StoreWatchVideoCount = 0;
	public static int money = 0;
	/// <summary>
	/// Defaults to 6, so a scene entered without setting it runs the open-world setup.
	/// </summary>
	public static int Mode = 6;
	/// <summary>
	/// Index into every per-level array of GameController's handlers, so it must stay below their
	/// lengths.
	/// </summary>
	public static int currentLevel;
	public static bool isGameSuccess;

	public static int playerRank;

	public static bool isWorngWay;


	/// <summary>
	/// The mega ramp vehicle choice: 1, 2 or 3.
	/// </summary>
	public static int vehicleType;

	public static int totalKill;

	public static int targetKill;

	public static int totalBulletSM;

	public static float totalTime;

}
