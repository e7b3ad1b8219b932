/*
 * Runs one story waypoint: when the player or a vehicle tagged P_Vehicle enters its trigger, the
 * flags set on this point decide which blocks run, and more than one block can run for one entry
 * because the flags do not exclude each other. Dialogue and vehicle blocks act at once: they show
 * text, pay coins, switch on the next points and aim the guide arrow. Door, gym, club and exercise
 * blocks start a screen fade with FadeIn, and FadeOut runs three seconds later to move the player,
 * swap interiors and reset the touch zones. FadeOut reads the player, animator, arrow and
 * rigidbody fields that OnTriggerEnter stored, so it depends on that entry having set them.
 */
using UnityEngine;

public class GuideText : MonoBehaviour
{
    /// <summary>
    /// Key for the per-point achievement flag in Data; the first time a dialogue point with a given
    /// Id is reached, it counts toward the find-all-points and level achievements.
    /// </summary>
    public int Id;
    /// <summary>
    /// Scratch vector used only when lifting cars at the house exit door.
    /// </summary>
    private Vector3 position;
    /// <summary>
    /// Lines handed to guidController when this point's dialogue fires.
    /// </summary>
    public string[] sentenceList;

    public GameObject particle;
    /// <summary>
    /// Vehicle rigidbody held from a weapon pickup until FadeOut makes it dynamic again; on a
    /// vehicle entry the only fade started is the isFadeScreen one.
    /// </summary>
    private Rigidbody body;

    public GuidController guidController;
    public GameObject continubtn;
    public bool isMoneyRecieve;
    /// <summary>
    /// Defaults to true, so every point runs the dialogue block for the player unless the flag is
    /// cleared in the inspector; passenger and weapon points skip the body of that block.
    /// </summary>
    public bool isDialoguePoint = true;
    public bool isPassengerPoint;
    public bool isPizzaShop;
    public bool isPassengerDrop;
    public bool isFadeScreen;
    public bool isWeaoponPickUpPoint;
    public bool isClubePoint;
    public bool isMainControl;
    public bool isExercisePoint;
    /// <summary>
    /// Coins added on arrival when isMoneyRecieve is set, whether on foot or in a vehicle.
    /// </summary>
    public int moneyGive = 200;
    /// <summary>
    /// Points switched on once this one is done; element 0 becomes the arrow target, and the gym,
    /// club and exit flows read element 0 directly, so they need at least one entry.
    /// </summary>
    public GameObject[] nextPoint;
    public AIPassenger aiPassenger;
    public FadeInFadeOut fadeInOut;
    public bl_MiniMapItem mapIcon;
    public bool isArrowHide;
    public TouchController touchControl;

    [Header("Exercise_Config")]
    public bool isBicep;
    public bool isRunning;
    public bool isWeight;
    public bool isPushUp;
    /// <summary>
    /// Element 0 is where the player is placed for gym and club entry and exit and for exercise
    /// poses.
    /// </summary>
    public Transform[] exercisePoint;
    private Transform player;
    private Animator playerAnim;
    [Header("GymDoor_Config")]
    public bool isGymDoor;
    public bool isGymDoorExit;
    public GameObject GymInterior;
    public GameController gameController;
    public GameObject AIcontroller;
    public CreateAI creatAI;
    [Header("Club_Config")]
    public GameObject clubInterior;
    public bool isClubePointExit;
    public bool isShowRoomPoint;
    public CarActivationController carActivationController;
    /// <summary>
    /// Rigidbodies frozen while the player is indoors and released on the way out.
    /// </summary>
    public Rigidbody[] cars;
    public SoundManger soundManager;
    [Header("House_Config")]
    public bool isDoorPoint;
    public bool isExitDoor;
    public bool isEnterDoor;
    public GameObject houseInetrior;
    /// <summary>
    /// Element 0 is where the player lands on passing a house door.
    /// </summary>
    public Transform[] playerPosition;
    /// <summary>
    /// Taken from the player on a gym or club exit and read in FadeOut to aim the arrow at the next
    /// point.
    /// </summary>
    private ArrowManager arrowManager;

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("GuideText.OnTriggerEnter::::::" + other.gameObject.tag + "     " + isGymDoor + "     " + isClubePoint + "     " + other.gameObject.name);
        string path = this.gameObject.name;

        // Builds this point's full hierarchy path, parent names first, used only by the log line
        // below.
        for (Transform tr = this.transform.parent; tr != null; tr = tr.transform.parent)
        {
            path = tr.gameObject.name + "/" + path;
        }

        Debug.Log("parent::::" + path + "     " + this.gameObject.name);

        // A house door freezes every car and starts the fade; for house enter and exit doors this
        // is the only place the player is stored, so they need isDoorPoint set as well for FadeOut
        // to move the player.
        if (other.gameObject.tag == "Player" && isDoorPoint)
        {
            Debug.Log("1111111111111111111111111111");
            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].isKinematic = true;
            }

            FadeIn();
            player = other.transform;
        }
        if (other.gameObject.tag == "Player")
        {
            // Gym and club entrances log the matching achievement, fade, put away guns and turn
            // off shooting; the move inside happens in FadeOut.
            if (isGymDoor || isClubePoint)
            {
                Debug.Log("22222222222222222222222222");
                if (isGymDoor)
                {
                    AchievementUpdater.Instance.Add("GO TO FITNESS", 1f);
                }

                if (isClubePoint)
                {
                    AchievementUpdater.Instance.Add("GO FOR DANCE", 1f);
                }
                FadeIn();
                player = other.transform;

                GlobalConstant.isShootControlOn = false;
                // Requires a ThirdPersonUserControl on the entering player.
                other.GetComponent<ThirdPersonUserControl>().HideAllGuns();

                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint[i].SetActive(true);
                    }
                }
                other.GetComponent<ArrowManager>().target = nextPoint[0].transform;
            }
        }
        if (other.gameObject.tag == "Player")
        {
            // Exits only fade and remember the player and its arrow; FadeOut does the move
            // outside.
            if (isGymDoorExit || isClubePointExit)
            {
                Debug.Log("3333333333333333333333333333333");
                FadeIn();
                player = other.transform;
                arrowManager = other.GetComponent<ArrowManager>();
            }
        }

        // Exercise points remember the animator so FadeOut can start the pose.
        if (other.gameObject.tag == "Player" && isExercisePoint)
        {
            Debug.Log("4444444444444444444444444444444");
            FadeIn();
            player = other.transform;
            playerAnim = other.GetComponent<Animator>();
            if (nextPoint != null)
            {
                for (int i = 0; i <= nextPoint.Length - 1; i++)
                {
                    nextPoint[i].SetActive(true);
                    // The point switches itself off once its next points are on; with no next
                    // points it stays active.
                    gameObject.SetActive(false);
                }
            }
        }

        if (other.gameObject.tag == "Player" && isDialoguePoint)
        {
            Debug.Log("555555555555555555555555555555");
            // Data keeps a flag per Id, so the two achievements grow once per point: on Id 3 the
            // first arrival sets the flag and adds 1 to each, later arrivals skip this.
            if (!Data.Instance.GetAchivementPoint(Id))
            {
                Data.Instance.SetAchivementPoint(Id, true);
                AchievementUpdater.Instance.Add("FIND ALL POINT", 1f);
                AchievementUpdater.Instance.Add("COMPLETE LEVEL 5", 1f);
            }

            // Passenger and weapon points talk only to the vehicle, in the block below.
            if (!isPassengerPoint && !isPassengerDrop && !isWeaoponPickUpPoint)
            {
                mapIcon.HideItem();
                guidController.btnSkip.SetActive(true);
                GlobalConstant.isguide = true;
                // Stops the walk animation and freezes the player's body while the guide text is
                // shown.
                other.GetComponent<Animator>().SetFloat("Forward", 0);
                other.GetComponent<Rigidbody>().isKinematic = true;
                particle.SetActive(false);
                // Disabling the trigger makes this dialogue fire only once.
                GetComponent<SphereCollider>().enabled = false;

                guidController.sentenceList = sentenceList;
                guidController.ShowText();
                // A point with no next point, such as the story's last, leaves the arrow as it is.
                if (nextPoint.Length > 0)
                {
                    other.GetComponent<ArrowManager>().target = nextPoint[0].transform;
                }
                if (isMoneyRecieve)
                {
                    // Reads, adds and writes back, then refreshes the label from Data: 1000 coins
                    // with the default moneyGive of 200 become 1200.
                    int Money = Data.Instance.GetCoins();
                    Money += moneyGive;
                    Data.Instance.SetCoins(Money);

                    GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
                }
                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint[i].SetActive(true);
                    }
                }
                if (isShowRoomPoint)
                {
                    carActivationController.ShowBuyPoint();
                }
                if (isPizzaShop)
                {
                    other.GetComponent<ArrowManager>().BagOn();
                }

                // An optional fade here also schedules FadeOut, which runs every flag block it
                // finds set on this point.
                if (isFadeScreen)
                {
                    FadeIn();
                }
            }
        }
        // The map icon is hidden for any vehicle entry, even on points whose flags then skip the
        // rest.
        if (other.gameObject.tag == "P_Vehicle")
        {
            Debug.Log("66666666666666666666666666");
            mapIcon.HideItem();
            if (isPassengerPoint || isPassengerDrop || isWeaoponPickUpPoint)
            {
                if (isWeaoponPickUpPoint)
                {
                    // Shows the weapon boxes on the car and keeps its body for FadeOut to release.
                    other.GetComponent<CarComponents>().weaponBoxes.SetActive(true);
                    body = other.GetComponent<Rigidbody>();
                }


                // The car is frozen and its speed zeroed so it stops on the point, and the trigger
                // is disabled so it fires once.
                other.GetComponent<Rigidbody>().isKinematic = true;
                particle.SetActive(false);
                GetComponent<SphereCollider>().enabled = false;
                other.GetComponent<Rigidbody>().velocity = Vector3.zero;
                if (isMoneyRecieve)
                {
                    int Money = Data.Instance.GetCoins();
                    Money += moneyGive;
                    Data.Instance.SetCoins(Money);
                    GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";
                }
                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint[i].SetActive(true);
                    }
                }
                if (isArrowHide)
                {
                    GameController.Instance.arrowManager.arrow.SetActive(false);
                }
                else if (nextPoint.Length > 0)
                {
                    // With no next point the arrow is left as it is, as on foot.
                    GameController.Instance.arrowManager.target = nextPoint[0].transform;
                }
                // Seats the passenger on the car's second door, seat and handle, and marks the
                // passenger as aboard in the shared flags.
                if (isPassengerPoint)
                {
                    GlobalConstant.passengerInCar = true;
                    GlobalConstant.isTagChanged = true;
                    aiPassenger.enabled = true;
                    aiPassenger.doorPoint = other.GetComponent<CarComponents>().door2nd;
                    aiPassenger.sitPoint = other.GetComponent<CarComponents>().sitPoint2;
                    aiPassenger.triggerHandle = other.GetComponent<CarComponents>().handleTrigger2;
                }
                if (isPassengerDrop)
                {
                    // Drop points enable the first AIPassenger found in the scene rather than the
                    // one held in aiPassenger, and clear the aboard flags.
                    FindObjectOfType<AIPassenger>().enabled = true;
                    GlobalConstant.passengerInCar = false;
                    GlobalConstant.isTagChanged = false;
                }
                if (isFadeScreen)
                {
                    FadeIn();
                }
            }
        }
    }

    /// <summary>
    /// Starts the fade and schedules FadeOut by name after 3 seconds; renaming FadeOut breaks this
    /// call without a compile error. Each call schedules its own FadeOut, so a point whose flags
    /// reach FadeIn twice runs FadeOut twice.
    /// </summary>
    private void FadeIn()
    {
        fadeInOut.FadeIn();
        Invoke("FadeOut", 3);
    }


    private void FadeOut()
    {
        fadeInOut.FadeOut();
        // Releases a car held by a weapon pickup.
        if (body != null)
        {
            body.isKinematic = false;
        }

        // Main-control points restore the outdoor controls: zone 2 only if the saved purchased-gun
        // list is not empty, zones 3 to 6 in every case, and zone 9 is hidden.
        if (isMainControl && touchControl != null)
        {
            if (Data.Instance.GetPurchaseGunsList().Length != 0)
            {
                touchControl.touchZones[2].disableGui = false;
                touchControl.touchZones[2].enableGetButton = true;
            }

            touchControl.touchZones[3].disableGui = false;
            touchControl.touchZones[3].enableGetButton = true;
            touchControl.touchZones[4].disableGui = false;
            touchControl.touchZones[4].enableGetButton = true;
            touchControl.touchZones[5].disableGui = false;
            touchControl.touchZones[5].enableGetButton = true;

            touchControl.touchZones[6].disableGui = false;
            touchControl.touchZones[6].enableGetButton = true;

            touchControl.touchZones[9].disableGui = true;
            touchControl.touchZones[9].enableGetButton = false;
        }

        // Inside the club zones 0 to 6 and 8 are hidden and zone 9 is shown; 7 and 10 stay as they are.
        if (isClubePoint && touchControl != null)
        {
            GlobalConstant.isShootControlOn = false;
            touchControl.touchZones[0].disableGui = true;
            touchControl.touchZones[0].enableGetButton = false;
            touchControl.touchZones[1].disableGui = true;
            touchControl.touchZones[1].enableGetButton = false;
            touchControl.touchZones[2].disableGui = true;
            touchControl.touchZones[2].enableGetButton = false;
            touchControl.touchZones[3].disableGui = true;
            touchControl.touchZones[3].enableGetButton = false;
            touchControl.touchZones[4].disableGui = true;
            touchControl.touchZones[4].enableGetButton = false;
            touchControl.touchZones[5].disableGui = true;
            touchControl.touchZones[5].enableGetButton = false;
            touchControl.touchZones[6].disableGui = true;
            touchControl.touchZones[6].enableGetButton = false;
            touchControl.touchZones[8].disableGui = true;
            touchControl.touchZones[8].enableGetButton = false;
            touchControl.touchZones[9].disableGui = false;
            touchControl.touchZones[9].enableGetButton = true;
        }

        // The gym entrance hides zones 0 to 6 and 8 but, unlike the club, leaves zone 9 as it was.
        if (isGymDoor && touchControl != null)
        {
            touchControl.touchZones[0].disableGui = true;
            touchControl.touchZones[0].enableGetButton = false;
            touchControl.touchZones[1].disableGui = true;
            touchControl.touchZones[1].enableGetButton = false;
            touchControl.touchZones[2].disableGui = true;
            touchControl.touchZones[2].enableGetButton = false;
            touchControl.touchZones[3].disableGui = true;
            touchControl.touchZones[3].enableGetButton = false;
            touchControl.touchZones[4].disableGui = true;
            touchControl.touchZones[4].enableGetButton = false;
            touchControl.touchZones[5].disableGui = true;
            touchControl.touchZones[5].enableGetButton = false;
            touchControl.touchZones[6].disableGui = true;
            touchControl.touchZones[6].enableGetButton = false;
            touchControl.touchZones[8].disableGui = true;
            touchControl.touchZones[8].enableGetButton = false;
        }

        // After the fade the entrance point switches itself off, moves the player to exercisePoint
        // 0, stops AI creation, freezes the cars, shows the interior and hides the outdoor scene
        // root.
        if (isGymDoor || isClubePoint)
        {
            gameObject.SetActive(false);
            player.position = exercisePoint[0].transform.position;
            creatAI.enabled = false;

            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].isKinematic = true;
            }

            if (isClubePoint)
            {
                clubInterior.SetActive(true);
                soundManager.ClubePlay();
            }

            if (isGymDoor)
            {
                GymInterior.SetActive(true);
            }

            gameController.CompleteScene.SetActive(false);
        }

        // Exits reverse the entrance: AI creation and the scene root come back, cars are released,
        // the interior is hidden and the arrow taken from the player at entry is aimed at the next
        // point.
        if (isGymDoorExit || isClubePointExit)
        {
            gameObject.SetActive(false);
            player.position = exercisePoint[0].transform.position;
            creatAI.enabled = true;
            gameController.CompleteScene.SetActive(true);

            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].isKinematic = false;
            }

            if (isGymDoorExit)
            {
                GymInterior.SetActive(false);

                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint[i].SetActive(true);
                    }
                }
                arrowManager.target = nextPoint[0].transform;
            }

            if (isClubePointExit)
            {
                clubInterior.SetActive(false);

                if (nextPoint != null)
                {
                    for (int i = 0; i <= nextPoint.Length - 1; i++)
                    {
                        nextPoint[i].SetActive(true);
                    }
                }

                arrowManager.target = nextPoint[0].transform;

                // Leaving the club calls GamePlay on the sound manager, after ClubePlay was called
                // on entry.
                soundManager.GamePlay();
            }
        }

        // Exercise mode: zones 0 to 6, 8 and 9 are hidden, zone 10 is shown and stick 0 is disabled;
        // zone 7 stays as it is.
        if (isExercisePoint)
        {
            if (touchControl != null)
            {
                GlobalConstant.isShootControlOn = false;

                touchControl.touchZones[0].disableGui = true;
                touchControl.touchZones[0].enableGetButton = false;
                touchControl.touchZones[1].disableGui = true;
                touchControl.touchZones[1].enableGetButton = false;
                touchControl.touchZones[2].disableGui = true;
                touchControl.touchZones[2].enableGetButton = false;
                touchControl.touchZones[3].disableGui = true;
                touchControl.touchZones[3].enableGetButton = false;
                touchControl.touchZones[4].disableGui = true;
                touchControl.touchZones[4].enableGetButton = false;
                touchControl.touchZones[5].disableGui = true;
                touchControl.touchZones[5].enableGetButton = false;
                touchControl.touchZones[6].disableGui = true;
                touchControl.touchZones[6].enableGetButton = false;
                touchControl.touchZones[8].disableGui = true;
                touchControl.touchZones[8].enableGetButton = false;
                touchControl.touchZones[9].disableGui = true;
                touchControl.touchZones[9].enableGetButton = false;
                touchControl.touchZones[10].disableGui = false;
                touchControl.touchZones[10].enableGetButton = true;

                touchControl.sticks[0].disableGui = true;
                touchControl.sticks[0].enableGetAxis = false;
            }

            // Each exercise flag poses the player at exercisePoint 0 with its rotation and sets
            // its animator bool; bicep and weight also set their equipment flags, while running
            // sets none.
            if (isBicep)
            {
                player.position = exercisePoint[0].transform.position;
                player.rotation = exercisePoint[0].transform.rotation;
                playerAnim.SetBool("exbicep", true);
                GlobalConstant.isBicepEquipment = true;
            }
            if (isWeight)
            {
                player.position = exercisePoint[0].transform.position;
                player.rotation = exercisePoint[0].transform.rotation;
                playerAnim.SetBool("exweight", true);
                GlobalConstant.isWeightEquipment = true;
            }
            if (isRunning)
            {
                player.position = exercisePoint[0].transform.position;
                player.rotation = exercisePoint[0].transform.rotation;
                playerAnim.SetBool("exrunning", true);
            }
        }

        // The house exit hides the interior, reactivates the scene through gameController and
        // moves the player to playerPosition 0.
        if (isExitDoor)
        {
            if (nextPoint != null)
            {
                for (int i = 0; i <= nextPoint.Length - 1; i++)
                {
                    nextPoint[i].SetActive(true);
                }
            }

            gameObject.SetActive(false);
            houseInetrior.SetActive(false);
            gameController.SceneActive();
            player.gameObject.transform.position = playerPosition[0].transform.position;

            // Each car is raised 0.3 units before it becomes dynamic again, so a car at y 1.0
            // restarts at 1.3.
            for (int i = 0; i < cars.Length; i++)
            {
                position = cars[i].GetComponent<Transform>().position;
                position.y = position.y + 0.3f;
                cars[i].GetComponent<Transform>().position = position;
                cars[i].isKinematic = false;
            }
        }

        // The house entrance shows the interior, freezes all cars and moves the player to
        // playerPosition 0.
        if (isEnterDoor)
        {
            if (nextPoint != null)
            {
                for (int i = 0; i <= nextPoint.Length - 1; i++)
                {
                    nextPoint[i].SetActive(true);
                }
            }

            gameObject.SetActive(false);
            houseInetrior.SetActive(true);

            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].isKinematic = true;
            }

            // The outdoor scene root is hidden, so the exit door can show it again.
            gameController.CompleteScene.SetActive(false);
            player.gameObject.transform.position = playerPosition[0].transform.position;
        }
    }

    public void Start()
    {

    }
}
