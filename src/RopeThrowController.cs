/*
 * Drives a character's rope and magic actions: a ray through the screen centre picks a target, and
 * the target's layer decides what happens. The character either flies along the rope to the hit
 * point and then holds onto the wall there, or yanks the hit object with an impulse. Update runs
 * this as a state machine over the isRopeThrow, isFly, isPullObject and isOnWall flags. Invoke
 * timers chain the later steps of a pull (rope drawn at 0.7 s, release at 2.0 s) and of the wall
 * arrival. EnableDisableScrips switches health, gravity and third-person control off for flight
 * and wall mode and back on when they end, while magic attacks pick one of two animations at
 * random and spawn timed particle effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RopeThrowController : MonoBehaviour
{
   
    /// <summary>
    /// Start point of the drawn rope, written to index 0 of lineRender during flight and during a
    /// pull.
    /// </summary>
    [SerializeField] private Transform throwPoint;
    /// <summary>
    /// Origin of the 10-unit forward ray that measures the distance to the wall while isOnWall is
    /// set.
    /// </summary>
    [SerializeField] private Transform wallDistaneChecker;
    /// <summary>
    /// Side probes on the wall: when either ray misses, the character climbs off, and their two
    /// distances decide which way it turns.
    /// </summary>
    [SerializeField] private Transform leftRaycaster;
    [SerializeField] private Transform rightRaycaster;
    [SerializeField] private Camera cam;
    [SerializeField] private LineRenderer lineRender;
    /// <summary>
    /// Mask used by every raycast in this class, both the aiming ray and the wall probes.
    /// </summary>
    [SerializeField] private LayerMask layer;
    [SerializeField] private AudioClip RopeThrowSnd;
    [SerializeField] private Button RayCasterBtn;
    [SerializeField] private Button jumpToGroundBtn;
    [SerializeField] private Button areaMagicBtn;
    [SerializeField] private Button laserMAgicBtn;
    /// <summary>
    /// Trail effect shown from takeoff until the character comes within 10 units of the hit point.
    /// </summary>
    [SerializeField] private GameObject Trails;
    [SerializeField] private Transform hitPointVehicle;
    /// <summary>
    /// Indexed 0 to 3 together with particlesSpawnPoints (0 ball, 1 laser, 2 and 3 area attacks),
    /// so both arrays need at least four entries.
    /// </summary>
    [SerializeField] private GameObject[] magicParticleEffects;
    [SerializeField] private Transform[] particlesSpawnPoints;
    [SerializeField] private Transform lookAtPoint;
    /// <summary>
    /// Marker placed at a pull hit and parented to the target, so the rope end follows the object
    /// while it moves.
    /// </summary>
    [SerializeField] private GameObject hitgameObjprefab;
    private RopeControllerSimple ropeSimple;
    private AudioSource asource;

    /// <summary>
    /// World point of the latest aiming hit, used both as the flight target and as the LookAt
    /// target.
    /// </summary>
    private Vector3 hitPoint;

    /// <summary>
    /// Set by RayCastHitPointGetter when a usable target is hit; while it is true, Update steers
    /// the character toward hitPoint.
    /// </summary>
    private bool isRopeThrow=false;
    private bool isFly = false;
    private bool isOnWall = false;
    /// <summary>
    /// Recomputed every frame from the screen-centre ray, and ThrowRope returns at once while it is
    /// false.
    /// </summary>
    private bool ableToThrow = false;
    /// <summary>
    /// isPullObject marks a throw at a layer 15 or 16 object; startPulling follows 0.7 s later and
    /// switches rope drawing over to the marker.
    /// </summary>
    private bool isPullObject;
    private bool isAdForce;
    private bool startPulling;
    private Animator anim;
    private float leftDistance;
    private float rightDistance;
    private float hitPointDistance;
    /// <summary>
    /// While true, the character stops easing toward the wall's z; it is set 0.5 s after arrival
    /// and on any frame where an axis reads exactly 0.
    /// </summary>
    private bool isGetRotation;
    private bool isLeft;
    private bool isRight;
    /// <summary>
    /// Latches the left/right side choice so that it is made only once, until movement input clears
    /// it.
    /// </summary>
    private bool isRayDrawen;
    private float distance;
    /// <summary>
    /// Scales the lerp factor only in the 0.6 to 50 unit flight band.
    /// </summary>
    [SerializeField] private float deltaTimeMultiplier=0.5f;
    private float x, y;
    private Rigidbody rb;
    private Transform currentTransform;
    private GameObject hittedGameobject;
    private GameObject hitPointGameobject;
    /// <summary>
    /// Guards the pull timers so they are scheduled once per pull, and is set again 1 s after
    /// StopPulling.
    /// </summary>
    private bool atOnce = true;


    /// <summary>
    /// Wheels switched off in StopPulling, kept so that ActiveWheelCollider re-enables exactly the
    /// same ones.
    /// </summary>
    private WheelCollider[] wColliders;

    /// <summary>
    /// Binds the rope and drop buttons to the same methods that the Q and J keys call.
    /// </summary>
    private void Start()
    {

        anim = GetComponent<Animator>();
        asource = GetComponent<AudioSource>();

        RayCasterBtn.onClick.AddListener(() => {
            ThrowRope();
        });
        jumpToGroundBtn.onClick.AddListener(() => {
            JumpToGround();
        });
        Trails.SetActive(false);

    }
    /// <summary>
    /// Passing false hands the character over to this controller by switching off health, gravity
    /// and ThirdPersonUserControl; passing true restores all three.
    /// </summary>
    void EnableDisableScrips(bool isEnable)
    {
        GetComponent<HealthController>().enabled=isEnable;
        GetComponent<Rigidbody>().useGravity = isEnable;
        GetComponent<ThirdPersonUserControl>().enabled = isEnable;
    }
    private void Update()
    {

        // Keyboard mode reads the axes and the action keys, while touch mode reads only the axes,
        // so its actions arrive through the button listeners; in any other mode x and y keep their
        // last values.
        if (GameControl.manager.controlMode == ControlMode.simple)
        {
            x = Input.GetAxis("Horizontal");
            y = Input.GetAxis("Vertical");
            if (Input.GetKeyDown(KeyCode.Q))
            {
                ThrowRope();
            }
            if (Input.GetKeyDown(KeyCode.J))
            {
                JumpToGround();
            }
            if (Input.GetKeyDown(KeyCode.P))
            {
                AreaMagicThrow();
            }
            if (Input.GetKeyDown(KeyCode.O))
            {
                LaserOrBallThrow();
            }
        }
        else if (GameControl.manager.controlMode == ControlMode.touch)
        {
            x = CFInput.GetAxis("Horizontal");
            y = CFInput.GetAxis("Vertical");
        }
        // The viewport point (0.5, 0.5) is the screen centre, so the ray follows the crosshair.
        Ray ray = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        if (Physics.Raycast(ray, out var hit, Mathf.Infinity, layer))
        {
            Debug.DrawRay(wallDistaneChecker.position, wallDistaneChecker.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);

            ableToThrow = true;

        }
        else
            ableToThrow = false;
        if (isRopeThrow)
        {
            // Keeps the character facing the anchor on every frame while the rope is out.
            transform.LookAt(hitPoint);

            // During a pull the line is drawn by the startPulling branch instead, so nothing is
            // drawn before StartRopeDrawPulling runs.
            if (!startPulling && isFly)
            {
                lineRender.SetPosition(0, throwPoint.position);
                lineRender.SetPosition(1, hitPoint);
            }
           

          // Shared by the flight branch and by the arrival check further down.
          distance = Vector3.Distance(transform.position, hitPoint);
           
            if (isFly && !isPullObject)
            {
                // Tiling grows with length at two repeats per unit, so the rope texture keeps the
                // same density as the rope shortens.
                lineRender.material.mainTextureScale= new Vector2(distance * 2, 1);

                
                // Beyond 50 units the fixed 0.4 rate gives quick travel. Between 0.6 and 50 the
                // factor is dt * multiplier / distance, for example 0.016 * 0.5 / 20 = 0.0004 at
                // 20 units, rising to 0.008 at 1 unit. A distance of exactly 50, or of 0.6 or
                // less, falls through to the fixed rate.
                if (distance > 50)
                {
                    transform.position = Vector3.Lerp(transform.position, hitPoint, Time.deltaTime * 0.4f);
                }
                else if (distance < 50 && distance > 0.6f)
                {

                    transform.position = Vector3.Lerp(transform.position, hitPoint, Time.deltaTime * deltaTimeMultiplier / distance);

                }
                else
                {

                    transform.position = Vector3.Lerp(transform.position, hitPoint, Time.deltaTime * 0.4f);

                }
                // The trails stop for the last 10 units before arrival.
                if (distance <= 10)
                {
                    Trails.SetActive(false);
                }


            }
            else if (isPullObject)
            {
                // From 0.7 s into the pull, the rope runs to the marker on the target and the
                // character turns to follow the target.
                if (startPulling) 
                {
                    lineRender.SetPosition(0, throwPoint.position);
                    lineRender.SetPosition(1, hitPointGameobject.transform.position);
                    if (hittedGameobject)
                        transform.LookAt(hittedGameobject.transform.position);
                }

                // Zeroing the x and z quaternion components strips the pitch and roll that LookAt
                // added, leaving the facing about the vertical axis; the same pattern recurs
                // further down.
                Quaternion rotation = transform.rotation;
               
                rotation.z = 0;
                transform.rotation = rotation;

                Quaternion uprightRotation = transform.rotation;
               
                uprightRotation.x = 0;
                transform.rotation = uprightRotation;



                // Schedules the pull sequence only once: the rope is drawn at 0.7 s and
                // StartPulling runs at 1.7 s, which then releases through StopPulling at 2.0 s.
                if (atOnce)
                {
                    Invoke("StartRopeDrawPulling", 0.7f);
                    Invoke("StartPulling",1.7f);
                    atOnce = false;
                }


                
            }
            // The arrival threshold lies inside the band of 0.6 and below, so the last stretch
            // runs at the fixed 0.4 rate.
            if (distance <= 0.5f&&isFly)
            {

                ReachedOnHitPoint();
            }
        }

        // Wall mode runs every frame until the character climbs off or jumps down, and the scripts
        // are switched off again on each of those frames.
        if (isOnWall)
        {

            Quaternion rotation = transform.rotation;

            rotation.z = 0;
            transform.rotation = rotation;

            Quaternion uprightRotation = transform.rotation;

            uprightRotation.x = 0;
            transform.rotation = uprightRotation;



            EnableDisableScrips(false);
            // Holds against the wall: while isGetRotation is false, world z eases toward the hit's
            // z at factor dt * 5, but only while the gap is more than 0.2 units.
            if (Physics.Raycast(wallDistaneChecker.position, wallDistaneChecker.forward, out var wallHit, 10f, layer))
            {
                Debug.DrawRay(wallDistaneChecker.position, wallDistaneChecker.TransformDirection(Vector3.forward) * wallHit.distance, Color.yellow);

                hitPointDistance = Vector3.Distance(wallDistaneChecker.position, wallHit.point);

                if (hitPointDistance > 0.2f && !isGetRotation)
                {
                    Vector3 position = transform.position;

                    position.z = Mathf.Lerp(position.z, wallHit.point.z, Time.deltaTime * 5);
                    transform.position = position;
                }
            }
            else if (y > 0.1f)
            {

                // No wall within 10 units while up is held means the top was reached, so the
                // character steps forward at 10.5 units/s, gets its control back and plays the
                // roof climb.
                Debug.DrawRay(wallDistaneChecker.position, wallDistaneChecker.TransformDirection(Vector3.forward) * 10, Color.white);
                transform.Translate(Vector3.forward * Time.deltaTime * 10.5f);

                EnableDisableScrips(true);
                anim.SetTrigger("RoofClimb");

                isOnWall = false;
            }
            

            // A miss on either side probe also ends wall mode in the same way, whether or not up
            // is held.
            if (Physics.Raycast(leftRaycaster.position, leftRaycaster.forward, out var leftHit, 10f, layer))
            {
                Debug.DrawRay(leftRaycaster.position, leftRaycaster.TransformDirection(Vector3.forward) * leftHit.distance, Color.yellow);

                leftDistance = Vector3.Distance(leftHit.point, leftRaycaster.position);
            }
            else
            {
               
                transform.Translate(Vector3.forward * Time.deltaTime * 10.5f);

                EnableDisableScrips(true);
                anim.SetTrigger("RoofClimb");

                isOnWall = false;
            }

            if (Physics.Raycast(rightRaycaster.position, rightRaycaster.forward, out var rightHit, 10f, layer))
            {
                Debug.DrawRay(rightRaycaster.position, rightRaycaster.TransformDirection(Vector3.forward) * rightHit.distance, Color.yellow);

                rightDistance = Vector3.Distance(rightHit.point, rightRaycaster.position);
            }
            else
            {
              
                transform.Translate(Vector3.forward * Time.deltaTime * 10.5f);

                EnableDisableScrips(true);
                anim.SetTrigger("RoofClimb");

                isOnWall = false;
            } 

            // Chooses once which side is farther; equal distances keep the previous choice.
            if (!isRayDrawen)
            {
               
                 if (leftDistance > rightDistance)
                {
                    isLeft = true;
                    isRight = false;
                }
                else if (rightDistance > leftDistance)
                {
                    isLeft = false;
                    isRight = true;
                }

                isRayDrawen = true;
            }

            // Turns only while the chosen side stays farther by more than 0.1. LerpAngle with t =
            // dt * 50 (clamped to 1) moves the quaternion's y by about 0.16 per frame at 60 fps.
            if (leftDistance - 0.1f > rightDistance && isLeft)
            {
                Quaternion localRotation = transform.localRotation;
                  localRotation.y = Mathf.LerpAngle(localRotation.y, localRotation.y + 0.2f, Time.deltaTime * 50);
                transform.localRotation = localRotation;
            }
            else if (rightDistance - 0.1f > leftDistance && isRight)
            {


                Quaternion localRotation = transform.localRotation;
                   localRotation.y = Mathf.LerpAngle(localRotation.y, localRotation.y -0.2f, Time.deltaTime * 50);
              
                transform.localRotation = localRotation;


            }

            anim.SetFloat("WallForward", y);
            anim.SetFloat("WallTurn", x);
            if (y > 0.1f)
            {

                // The target is always 3.5 above the current height, so with factor dt * 0.8 the
                // climb runs at a steady 3.5 * 0.8 = 2.8 units/s; going down it is 1.5 * 0.5 =
                // 0.75 units/s.
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y + 3.5f, transform.localPosition.z), Time.deltaTime * 0.8f);
            }

            else if (y < -0.1f)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y - 1.5f, transform.localPosition.z), Time.deltaTime * 0.5f);
            }

            if (x > 0.1f)
            {



                print("Right; Move");
                Debug.Log("Local :: "+transform.localPosition);

                // Sideways motion along the wall at 1.5 units/s, in local space.
                transform.Translate(Vector3.right * Time.deltaTime * 1.5f);
            }
           
            else if (x < -0.1f)
            {

                print("left Move");
                transform.Translate(-Vector3.right * Time.deltaTime * 1.5f);
            }



            // Any input beyond 0.1 reopens the side choice and the z easing for the next frame.
            if (y > 0.1f || x > 0.1f)
            {
                isGetRotation = false;
                isRayDrawen = false;
            }
            if (y < -0.1f || x < -0.1f)
            {
            
                isGetRotation = false;
                isRayDrawen = false;
            }
            // This runs last, so moving along one axis while the other reads exactly 0 still ends
            // the frame with both flags set.
            if (y == 0 || x == 0)
            {
                isGetRotation = true;
                isRayDrawen = true;
            }
        }
    }
    void PutOffIsOnWall()
    {
        isOnWall = false;
    }
    /// <summary>
    /// First pull step: from now on Update draws the rope to the marker, and a vehicle target stops
    /// taking its own control.
    /// </summary>
    void StartRopeDrawPulling()
    {
        startPulling = true;
        if (hittedGameobject.GetComponent<VehicleControl>())
        {
            hittedGameobject.GetComponent<VehicleControl>().enabled = false;
         }

    }
    /// <summary>
    /// Second step, 1.7 s in, which releases after a further 0.3 s.
    /// </summary>
    void StartPulling()
    {
        Invoke("StopPulling", 0.3f);
        
    }
    /// <summary>
    /// Ends a pull by clearing the rope, removing the marker, giving control back to the character
    /// and yanking the target.
    /// </summary>
    void StopPulling()
    {
        lineRender.SetPosition(0, new Vector3(0,0,0));
        lineRender.SetPosition(1, new Vector3(0,0,0));
        Destroy(hitPointGameobject);
        anim.SetTrigger("IsGrounding");
        EnableDisableScrips(true);
        
        if (hittedGameobject)
        {
            // For a layer 15 target, hp is set to 0 and every Rigidbody under it, including its
            // own, gets a 30-unit impulse toward this character.
            if (hittedGameobject.layer == 15)
            {
                hittedGameobject.GetComponent<StatusInGame>().hp = 0;
                Component[] rbs = hittedGameobject.GetComponentsInChildren(typeof(Rigidbody));
                Rigidbody rb;
                foreach (Component c in rbs)
                {
                    rb = (Rigidbody)c;

                    Vector3 dir = (rb.transform.position - transform.position).normalized;
                    rb.AddForce(-dir * 30f, ForceMode.Impulse);
                }
            }
            else
            {
                Rigidbody targetBody = hittedGameobject.GetComponent<Rigidbody>();
                if (hittedGameobject.GetComponent<VehicleControl>())
                {
                    // Wheels are disabled so the vehicle slides freely. ActiveWheelCollider brings
                    // them back 1.5 s later and clears the target, unless a new pull has begun.
                    wColliders = hittedGameobject.GetComponentsInChildren<WheelCollider>();
                   
                    foreach (var item in wColliders)
                    { 
                            item.gameObject.SetActive(false);

                }
                }
                    // Every other target gets a 50-unit impulse toward the camera, because dir
                    // points from the camera to the target and the force uses -dir.
                    Vector3 dir = (hittedGameobject.transform.position - GameController.Instance.camera.transform.position).normalized;
                    targetBody.AddForce(-dir * 50f, ForceMode.Impulse);
                hittedGameobject.GetComponent<VehicleControl>().enabled = true;

                

            }
            // The wheels of a vehicle come back after 1.5 s.
            if (hittedGameobject.GetComponent<VehicleControl>())
            {
                Invoke("ActiveWheelCollider", 1.5f);
            }
        }
        // Clears the pull state; atOnce is set again 1 s later, and until then Update schedules no
        // new pull timers.
        isRopeThrow = false;
        startPulling = false;
        isPullObject = false;
        Invoke("AtOnce", 1f);
        // Drops any StopPulling call that is still queued.
        CancelInvoke("StopPulling");

    }
    void ActiveWheelCollider()
    {
        foreach (var item in wColliders)
            item.gameObject.SetActive(true);
        // A pull started since keeps its own target.
        if (!isPullObject)
            hittedGameobject = null;

    }
    void AtOnce()
    {
        atOnce = true;
    }
    /// <summary>
    /// Uses the ableToThrow value from the last Update, then aims again to pick the target; when
    /// isRopeThrow is still false after that, nothing plays.
    /// </summary>
    public void ThrowRope()
    {
        if (!ableToThrow) return;

        RayCastHitPointGetter();



        if (isRopeThrow)
        {
            asource.PlayOneShot(RopeThrowSnd);
            // Flight starts through RopeThrowCheck after 0.2 s of the idle animation; a pull only
            // plays the throw animation and leaves the rest to Update.
            if (!isPullObject)
            {
                anim.SetTrigger("FlyHeroIdle");
                Invoke("RopeThrowCheck", 0.2f);
            }
            else
            {
                anim.SetTrigger("RopeThrow");
            }

            transform.LookAt(hitPoint);
           


        }
    }
    /// <summary>
    /// Launches flight by leaving the wall, showing the trails and handing movement over to Update.
    /// </summary>
    void RopeThrowCheck()
    {

        GetComponent<Rigidbody>().isKinematic = true;
        anim.SetTrigger("Fly");

        isOnWall = false;
        isFly = true;
        Trails.SetActive(true);

        EnableDisableScrips(false);


        GetComponent<Rigidbody>().isKinematic = false;
    }



    /// <summary>
    /// Works only while on the wall: it plays MoveUp and, 0.2 s later, shifts the character 2 units
    /// up in local space.
    /// </summary>
    public   void MoveUp()
    {
        if (!isOnWall) return; 
        StartCoroutine(MoveUpIeu());

    }


    IEnumerator MoveUpIeu()
    {
        anim.SetTrigger("MoveUp");
        yield return new WaitForSeconds(0.2f);
        transform.Translate(new Vector3(0,2.0f,0));
        StopCoroutine(MoveUpIeu());;
    }

    /// <summary>
    /// Layers 23 and 12 are fly anchors, and an anchor only counts when its transform differs from
    /// the last one used; hitPoint updates on any hit.
    /// </summary>
    public void RayCastHitPointGetter()
    {
        Ray ray = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        if (Physics.Raycast(ray, out var hit, Mathf.Infinity, layer))
        {
            Debug.DrawRay(throwPoint.position, throwPoint.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);

            hitPoint = hit.point;

            if (hit.transform.gameObject.layer == 23 ||
                hit.transform.gameObject.layer == 12)
            {

                if (hit.transform != currentTransform)
                {
                    isRopeThrow = true;

                    currentTransform = hit.transform;
                }

            }
            else if (hit.transform.gameObject.layer == 15 ||
                hit.transform.gameObject.layer ==16)
            {

                // Layers 15 and 16 are pull targets, and each such hit spawns a new marker
                // parented to the target.
                hitPointGameobject = Instantiate(hitgameObjprefab, hitPoint, Quaternion.identity);
                hitPointGameobject.transform.SetParent(hit.transform);
                hittedGameobject = hit.transform.gameObject;
                isPullObject = true;
                isRopeThrow = true;



            }
        }
        else
        {
            Debug.DrawRay(throwPoint.position, throwPoint.TransformDirection(Vector3.forward) * 1000, Color.white);

        }

    }

    /// <summary>
    /// Arrival switches to wall mode and clears the rope by collapsing both points to the origin; z
    /// easing stops once GetRotation runs 0.5 s later.
    /// </summary>
    void ReachedOnHitPoint()
    {
        isFly = false;
        isRopeThrow = false;

        isOnWall = true;

        lineRender.SetPosition(0, new Vector3(0, 0, 0));
        lineRender.SetPosition(1, new Vector3(0, 0, 0));

        anim.SetTrigger("IdleOnWall");

        Invoke("GetRotation", 0.5f);
    }
    void GetRotation()
    {
        isGetRotation = true;
    }
    /// <summary>
    /// Leaves flight or wall mode at once and restores control, while the pull flags are left as
    /// they are.
    /// </summary>
    public void JumpToGround()
    {
        EnableDisableScrips(true);

        isOnWall = false;
        isFly = false;
        isRopeThrow = false;

        anim.SetTrigger("IsGrounding");
        Trails.SetActive(false);

        Quaternion rotation = transform.rotation;

        rotation.z = 0;
        transform.rotation = rotation;

        Quaternion uprightRotation = transform.rotation;

        uprightRotation.x = 0;
        transform.rotation = uprightRotation;



        lineRender.SetPosition(0, new Vector3(0, 0, 0));
        lineRender.SetPosition(1, new Vector3(0, 0, 0));

    }
    /// <summary>
    /// Random.Range with int bounds excludes 2, so index is 0 or 1: a ball after 1.5 s that lasts
    /// 3.5 s, or a laser at once that lasts 4 s.
    /// </summary>
    public void LaserOrBallThrow()
    {
        transform.LookAt(lookAtPoint.position);

        Quaternion rotation = transform.rotation;

        rotation.z = 0;
        transform.rotation = rotation;

        Quaternion uprightRotation = transform.rotation;

        uprightRotation.x = 0;
        transform.rotation = uprightRotation;

        int index = UnityEngine.Random.Range(0, 2);
        print("index1 :: " + index);
        if (index == 0)
        {
            anim.SetTrigger("IsThrowMagicBall");
            Invoke("SpawningDelayBall", 1.5f);
        }
        else
        {

            anim.SetTrigger("IsThrowMagicLaser");
            magicParticleEffects[1].transform.LookAt(lookAtPoint.position);
            GameObject particle = Instantiate(magicParticleEffects[1], particlesSpawnPoints[1].position, particlesSpawnPoints[1].rotation);
            Destroy(particle, 4);

        }

    }
    void SpawningDelayBall()
    {
        magicParticleEffects[0].transform.LookAt(lookAtPoint.position);
        GameObject particle = Instantiate(magicParticleEffects[0], particlesSpawnPoints[0].position, particlesSpawnPoints[0].rotation);
        Destroy(particle, 3.5f);

    }
    
    /// <summary>
    /// Same pattern: area effect 2 after 0.75 s or effect 3 at once, each lasting 5 s.
    /// </summary>
    public void AreaMagicThrow()
    {

        transform.LookAt(lookAtPoint.position);

        Quaternion rotation = transform.rotation;

        rotation.z = 0;
        transform.rotation = rotation;

        Quaternion uprightRotation = transform.rotation;

        uprightRotation.x = 0;
        transform.rotation = uprightRotation;

        int index = UnityEngine.Random.Range(0, 2);
        print("index2 :: " + index);
        if (index == 0)
        {
        anim.SetTrigger("IsAreaMagicAttack_1");
            Invoke("SpawningDelayArea", 0.75f);
        }
        else
        {
            anim.SetTrigger("IsAreaMagicAttack_2");
            magicParticleEffects[3].transform.LookAt(lookAtPoint.position);
            GameObject particle = Instantiate(magicParticleEffects[3], particlesSpawnPoints[3].position, particlesSpawnPoints[3].rotation);
            Destroy(particle, 5);
        }


    }
    void SpawningDelayArea()
    {
        magicParticleEffects[2].transform.LookAt(lookAtPoint.position);
        GameObject particle = Instantiate(magicParticleEffects[2], particlesSpawnPoints[2].position, particlesSpawnPoints[2].rotation);
        Destroy(particle, 5);

    }
}
