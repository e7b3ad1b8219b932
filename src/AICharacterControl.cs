/*
 * Drives a non-player character on a NavMesh: it wanders between random points, loses hp from
 * hits, kicks and vehicle impacts, and, depending on its CharacterAction role, chases the main
 * player to brawl or shoot. Start caches the components and launches the ChangePosition coroutine,
 * which runs the role's branch every 0.1 seconds, steering the agent and setting Animator
 * booleans. The collision and trigger handlers and the public RunOnFire mostly change hp, isAttack
 * and animator flags, and the coroutine and Update act on them later. When hp reaches zero, Dead
 * switches the body to a ragdoll, plays a death clip, drops a money bag and removes the object
 * five seconds later. Game-wide flags in GlobalConstant are read (game over, attack state,
 * on-vehicle) and written (enemy fighting, police activation).
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;


/// <summary>
/// These attributes make Unity add the agent, character and status components, so the GetComponent
/// calls in Start can assume they exist.
/// </summary>
[RequireComponent (typeof (NavMeshAgent))]
[RequireComponent (typeof (ThirdPersonCharacter))]
[RequireComponent (typeof (StatusInGame))]
public class AICharacterControl : MonoBehaviour
{
    /// <summary>
    /// Picks which branch runs in ChangePosition, OnTriggerEnter and RunOnFire; Other matches no
    /// case in any of them, so such a character only takes damage and dies.
    /// </summary>
    public CharacterAction charaterAction;
    public enum CharacterAction { Fighter, Runner, Shooter, PoliceManStatic, PoliceMan, Other };

    public NavMeshAgent agent { get; private set; } // the navmesh agent required for the path finding
    public ThirdPersonCharacter character { get; private set; } // the character we are controlling
    private Animator h_animator;
    /// <summary>
    /// Root of the ragdoll bone hierarchy that SetRagdollActive walks.
    /// </summary>
    public Transform playerRoot;
    /// <summary>
    /// Dead indexes this array at random, so it must hold at least one clip.
    /// </summary>
    public AudioClip[] deathSoundClips;
    private Transform player;
    private StatusInGame status;
    private Vector3 randomDirection;
    /// <summary>
    /// Guard for the ChangePosition loop; Update, the coroutine itself, playerFind and OnDestroy
    /// clear it.
    /// </summary>
    private bool isActive = true;
    /// <summary>
    /// Fired with LaunchWeapon(0) on each 0.1 s pass while a shooting role is in range but outside
    /// melee distance.
    /// </summary>
    public HWRWeaponSystem.WeaponController weapon;
    public GameObject WeaponObj;
    public GameObject moneyBag;
    int[] randomNumArray = new int[] { 1, 2, 3};
    /// <summary>
    /// Read only by the PoliceManStatic branch, which stays idle until this is true.
    /// </summary>
    public bool activeEnemy = false;
    int randomNum = 0;
    /// <summary>
    /// Effect spawned through the weapon system pool when a fast vehicle hits this character.
    /// </summary>
    public GameObject blood;
    public AudioSource audioSource;

    bool playerTouch;


    Vector3 forceDiraction;


    // Use this for initialization
    private void Start()
    {
        Debug.Log("AICharacterControl.Start:::::::::" + (blood != null ? blood.gameObject.name : ""));
        // Picks 1, 2 or 3 with equal chance, since Random.Range with int bounds excludes the upper
        // bound 3.
        randomNum = randomNumArray[Random.Range(0, randomNumArray.Length)];
        h_animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        character = GetComponent<ThirdPersonCharacter>();
        status = GetComponent<StatusInGame>();
        isActive = true;
        // A static police man takes the player reference at once and does not move until
        // activated; every other role starts walking to a random point within 200 units.
        if (charaterAction == CharacterAction.PoliceManStatic)
        {
            player = GameController.Instance.MainPlayer;
        }
        else
        {
            agent.SetDestination(RandomNavmeshLocation(200));
        }
       

        // The handle is kept so Dead can stop this coroutine by reference.
        myCouritine = ChangePosition();
        StartCoroutine(myCouritine);
    }

    /// <summary>
    /// Called whenever a wandering character is within its stopping distance of the current target,
    /// and by MoveControlAfterAttack; subclasses can override it to change wandering.
    /// </summary>
    protected virtual void MuckAbout()
    {
                // these go to random points
                agent.SetDestination(RandomNavmeshLocation(200));
    }

    /// <summary>
    /// Returns a point on the NavMesh near a random spot within radius of this character, or
    /// Vector3.zero when sampling finds nothing.
    /// </summary>
    public Vector3 RandomNavmeshLocation(float radius)
    {
        // insideUnitSphere times 200 gives an offset of up to 200 units in any direction, vertical
        // included, which SamplePosition then snaps to the mesh.
        randomDirection = Random.insideUnitSphere * radius;
        randomDirection += transform.position;
        NavMeshHit hit;
        Vector3 finalPosition = Vector3.zero;
        // Searches up to radius units from the random spot, using area mask 1 (only the first
        // NavMesh area); on failure finalPosition stays at the world origin.
        if (NavMesh.SamplePosition(randomDirection, out hit, radius, 1))
        {
            finalPosition = hit.position;
        }
        return finalPosition;
    }
    /// <summary>
    /// Runs only while isAttack is set and no player is cached; once the game has ended in either
    /// way it clears isActive, so the ChangePosition loop stops after its current pass.
    /// </summary>
    private void playerFind()
    {
        if (!GlobalConstant.isGameOver && !GlobalConstant.isGameSuccess)
        {
            player = GameController.Instance.MainPlayer;
        }
        else
        {
            isActive = false;
        }

    }

    /// <summary>
    /// Rotation toward the player, recomputed on each pass before the character is turned partway
    /// toward it.
    /// </summary>
    private Quaternion targetlook;

    /// <summary>
    /// Passing true makes every rigidbody under playerRoot non-kinematic and
    /// enables every collider, which switches the ragdoll on. Passing false freezes the bones and
    /// turns their colliders off.
    /// </summary>
    void SetRagdollActive(bool active)
    {
        // Gathers every Rigidbody and Collider under playerRoot, playerRoot included, once per
        // call.
        Component[] rigidbodyComponents = playerRoot.GetComponentsInChildren(typeof(Rigidbody));
        Component[] collidersComponents = playerRoot.GetComponentsInChildren(typeof(Collider));
        foreach (Component rigidbodyComponent in rigidbodyComponents)
        {
            Rigidbody rigid = (Rigidbody)rigidbodyComponent;
            // Kinematic is the inverse of active: true gives non-kinematic bodies that physics can
            // move.
            rigid.isKinematic = active == true ? false : true;
        }
        foreach (Component collidersComponent in collidersComponents)
        {
            Collider collid = (Collider)collidersComponent;
            collid.enabled = active;
        }
    }


    /// <summary>
    /// Melee hits only count while the global GlobalConstant.isAttack is set; vehicle impacts are
    /// checked separately below and count regardless.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("fightingOrgan"))
        {
            if(GlobalConstant.isAttack==true)
            { 
            // Points from the hitter toward this character (direction to hitter, negated); Dead
            // later pushes the body along it, so a character killed any other way gets a zero
            // push.
            forceDiraction = (collision.transform.position - transform.position);
            forceDiraction = -forceDiraction.normalized;

            // Only lowers hp here; the death itself happens in Update or ChangePosition when they
            // next see hp <= 0.
            status.hp -= GlobalConstant.hitPower;
            if (status.hp <= 0)
            {
                    // A killing blow clears both global fight flags so other code stops treating
                    // the player as in a fight.
                    GlobalConstant.isEnemyFight = false;
                    GlobalConstant.isAttack = false;
                    return;
            }
            }
        }

        if (collision.collider.CompareTag("Vehicle") || collision.collider.CompareTag("vehicle_collider"))
        {
            // A vehicle moving faster than 4 units per second kills outright; slower touches do
            // nothing. The colliding object needs a Rigidbody and an AIVehicle component for the
            // checks here.
            if (collision.rigidbody.velocity.magnitude > 4f)
            {
                // Blood appears at the first child's position; the pool call's last argument is
                // 1f.
                Transform t = gameObject.transform.GetChild(0);
                if (t != null && blood != null && HWRWeaponSystem.WeaponSystem.Pool != null)
                {
                    Debug.Log("==========this.blood==============");

                    HWRWeaponSystem.WeaponSystem.Pool.Instantiate(blood, t.transform.position, t.transform.rotation, 1f);
                }
                // Only kills by the player's own vehicle raise police activation and count toward
                // the "KILL 100 PEOPLE" achievement.
                if (collision.gameObject.GetComponent<AIVehicle>().vehicleStatus == VehicleStatus.Player)
                {
                    GlobalConstant.policeManActive = true;
                    AchievementUpdater.Instance.Add("KILL 100 PEOPLE", 1);
                }
                // Setting hp straight to zero makes the next Update call Dead.
                status.hp = 0;
               


                return;
            }
        }
    }

    /// <summary>
    /// Trigger contacts from fightingOrgan also set the character's reaction by role, while
    /// OnCollisionEnter only deals damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fightingOrgan")
        {
            if (GlobalConstant.isAttack == true)
            {
                // Example: hp 100 and hitPower 30 leave 70, so the role switch below runs; a
                // fourth such hit brings hp to -20 and only clears isEnemyFight.
                status.hp -= GlobalConstant.hitPower;

                if (status.hp <= 0)
                {
                    GlobalConstant.isEnemyFight = false;
                    return;
                }
                else
                {
                    switch (charaterAction)
                    {
                        // A fighter draws its weapon, plays attack animations and hands control
                        // back after 8 seconds through MoveControlAfterAttack.
                        case CharacterAction.Fighter:
                            WeaponObj.SetActive(true);
                            print("isFighter");
                            isAttack = true;
                            AttackAnimControl(isAttack);
                            GlobalConstant.isEnemyFight = true;
                            Invoke("MoveControlAfterAttack", 8f);
                            break;
                        // A runner flags the attack and raises its speed to 7; the Runner branch
                        // of ChangePosition does not read isAttack and keeps wandering.
                        case CharacterAction.Runner:
                            isAttack = true;
                            h_animator.SetBool("isRun", true);
                            h_animator.SetBool("isAttack", true);
                            h_animator.SetBool("RunOnfire", false);
                            agent.speed = 7;
                            print("RunAttack");
                            break;
                        // Shooter and PoliceMan drop their current path and flag the attack;
                        // ChangePosition then chases the player on its next pass.
                        case CharacterAction.Shooter:
                            agent.ResetPath();
                            isAttack = true;
                            h_animator.SetBool("isShooter", true);
                            h_animator.SetBool("RunOnfire", false);
                            GlobalConstant.isEnemyFight = true;
                            break;
                        case CharacterAction.PoliceMan:
                            agent.ResetPath();
                            isAttack = true;
                            h_animator.SetBool("isShooter", true);
                            h_animator.SetBool("RunOnfire", false);
                            GlobalConstant.isEnemyFight = true;
                            break;
                        // PoliceManStatic and Other take damage but have no reaction here.
                        default:
                            break;
                    }
                
            }
            }


        }

        // Kicks deal a fixed 20 damage, whether or not GlobalConstant.isAttack is set.
        if (other.gameObject.tag == "Kick")
        {

            status.hp -= 20;
            if (status.hp <= 0)
            {
                Component[] rigidbodyComponents;
                // GetComponentsInChildren includes this object's own Rigidbody as well as the bone
                // bodies.
                rigidbodyComponents = GetComponentsInChildren(typeof(Rigidbody));
                foreach (Rigidbody rigid in rigidbodyComponents)
                {
                    // Each body is pushed with an impulse of 50 away from the character's centre,
                    // so the limbs scatter outward.
                    Vector3 impact = (rigid.transform.position - transform.position).normalized;
                    rigid.AddForce(impact * 50, ForceMode.Impulse);

                }
            }
        }
    }

    /// <summary>
    /// Turns the character into a ragdoll corpse and schedules its removal; Update and
    /// ChangePosition both call it when hp &lt;= 0.
    /// </summary>
    void Dead()
    {
        // Stopping the coroutine first keeps the AI loop from driving the agent or animator while
        // the body is being switched over.
        StopCoroutine(myCouritine);
        if (WeaponObj != null)
        {
            WeaponObj.SetActive(false);
        }
        // Two impulses along the same direction add up to 380 times the unit vector; with a zero
        // forceDiraction no push is applied.
        forcePoint.AddForce(forceDiraction * 300, ForceMode.Impulse);
        forcePoint.AddForce(forceDiraction * 80, ForceMode.Impulse);
        GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<Collider>().isTrigger = false;
        // The Animator must be off, or it would keep posing the bones and override the ragdoll
        // physics.
        transform.GetComponent<Animator>().enabled = false;
        GetComponent<ThirdPersonCharacter>().enabled = false;
        SetRagdollActive(true);
        GetComponent<AudioSource>().clip = deathSoundClips[Random.Range(0, deathSoundClips.Length)];
        GetComponent<AudioSource>().Play();
        // Removing this component ends Update and every scheduled Invoke on it, so Dead runs at
        // most once per object.
        Destroy(GetComponent<AICharacterControl>());
        Destroy(agent);
        // The corpse stays for 5 seconds; the money bag is spawned at once at the current
        // position.
        Destroy(gameObject, 5);
        Instantiate(moneyBag, transform.position, transform.rotation);
    }

    public void Update()
    {
        // Hits, kicks and vehicles only lower hp. This per-frame check is what turns them into
        // Dead, once.
        if (status.hp <= 0)
        {
            Dead();
           
            isActive = false;
        }

    }
    private void ResetStopingDistance()
    {
        // Sets a fixed stopping distance of 14 units on the agent.
        agent.stoppingDistance = 14;
    }
    private bool isAttack = false;
    /// <summary>
    /// Rigidbody that Dead pushes along forceDiraction.
    /// </summary>
    public Rigidbody forcePoint;
    public CharacterJoint joint;
    private IEnumerator myCouritine;
    Vector3 dir;
    bool isnearOn;
    /// <summary>
    /// Within a stopped-at target, a player closer than 2 units gets a melee fight and anything
    /// farther gets gunfire.
    /// </summary>
    private float fightrangeDistance=2.0f;
    /// <summary>
    /// Latch for PoliceManStatic: set once on activation and cleared only when the game is over.
    /// </summary>
    private bool isPlayerInRange;

    /// <summary>
    /// Main AI loop: each pass runs one role's logic, then waits 0.1 seconds, so chasing, turning
    /// and firing happen about ten times a second rather than every frame.
    /// </summary>
    public IEnumerator ChangePosition()
    {
        while (isActive)
        {
            // Any exception in a pass is logged and the loop moves on to the next pass instead of
            // ending the coroutine.
            try
            {
                if (status.hp <= 0)
                {
                    Dead();
                    isActive = false;
                }
                // The player is fetched lazily, only once a character has been provoked.
                if (isAttack == true && player == null)
                {
                    playerFind();
                }
                switch (charaterAction)
                {
                    #region Fighter
                    case CharacterAction.Fighter:
                        if (isAttack == true)
                        {
                            agent.SetDestination(player.transform.position);
                            targetlook = Quaternion.LookRotation(player.transform.position - transform.position);
                            // Time.deltaTime is the last frame's duration, so at 60 fps the factor
                            // is about 0.17 and each pass turns roughly a sixth of the way toward
                            // the player.
                            transform.rotation = Quaternion.Lerp(transform.rotation, targetlook, Time.deltaTime * 10f);


                            // At the stop point the fighter stands still by disabling the movement
                            // component; beyond it, the walkInAttack animation plays while it
                            // closes in.
                            if (agent.remainingDistance <= agent.stoppingDistance)
                            {
                                GetComponent<ThirdPersonCharacter>().enabled = false;
                                h_animator.SetBool("walkInAttack", false);

                            }
                            else if (agent.remainingDistance > agent.stoppingDistance)
                            {
                                GetComponent<ThirdPersonCharacter>().enabled = true;
                                h_animator.SetBool("walkInAttack", true);


                            }

                        }
                        else
                        {
                            if (agent.remainingDistance <= agent.stoppingDistance)
                            {
                                MuckAbout();
                            }
                            else if (agent.remainingDistance > agent.stoppingDistance)
                            {

                                // Wandering moves at half the agent's desired velocity, driving
                                // the character component rather than letting the agent move the
                                // body.
                                character.Move(agent.desiredVelocity / 2, false, false);
                            }
                            else
                            {
                                character.Move(Vector3.zero, false, false);
                            }
                        }
                        break;
                    #endregion
                    #region Shooter
                    case CharacterAction.Shooter:
                        if (isAttack == true)
                        {

                            agent.SetDestination(player.transform.position);
                            targetlook = Quaternion.LookRotation(player.transform.position - transform.position);
                            transform.rotation = Quaternion.Lerp(transform.rotation, targetlook, Time.deltaTime * 10f);


                            // Example: with a stopping distance of 14, a player 10 units away gets
                            // shot at and one 1.5 units away starts a melee fight.
                            if (agent.remainingDistance <= agent.stoppingDistance)
                            {
                                float distance = Vector3.Distance(player.transform.position, transform.position);
                                if (distance <= fightrangeDistance)
                                {
                                    GlobalConstant.isEnemyFight = true;
                                    h_animator.SetBool("StartFight", true);
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(false);

                                    }
                                }
                                else
                                {
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(true);
                                    }

                                    GlobalConstant.isEnemyFight = false;
                                    h_animator.SetBool("StartFight", false);
                                    h_animator.SetBool("weaponOn", true);
                                    if (weapon)
                                    {
                                        // LaunchWeapon runs on every 0.1 s pass while the player
                                        // stays in range.
                                        weapon.LaunchWeapon(0);

                                    }
                                }

                            }
                            else if (agent.remainingDistance > agent.stoppingDistance && agent.remainingDistance != Mathf.Infinity)
                            {
                                if (WeaponObj != null)
                                {
                                    WeaponObj.SetActive(false);

                                }
                                h_animator.SetBool("weaponOn", false);
                                agent.speed = 6;
                                GetComponent<ThirdPersonCharacter>().enabled = true;

                            }

                        }
                        else
                        {
                            if (agent.remainingDistance <= agent.stoppingDistance)
                            {
                                MuckAbout();
                            }
                            else if (agent.remainingDistance > agent.stoppingDistance)
                            {

                                character.Move(agent.desiredVelocity / 2, false, false);
                            }
                            else
                            {
                                character.Move(Vector3.zero, false, false);
                            }
                        }
                        // Game over cancels the attack and plays the game-over animation, but
                        // leaves the wandering logic to run on later passes.
                        if (GlobalConstant.isGameOver == true)
                        {
                            isAttack = false;
                            h_animator.SetBool("onGameOver", true);

                        }
                        break;
                    #endregion
                    #region Runner
                    // Runners never chase; they always wander, only faster after RunOnFire or a
                    // hit.
                    case CharacterAction.Runner:
                        if (agent.remainingDistance <= agent.stoppingDistance)
                        {
                            MuckAbout();
                        }
                        else if (agent.remainingDistance > agent.stoppingDistance)
                        {

                            character.Move(agent.desiredVelocity / 2, false, false);
                        }
                        else
                        {
                            character.Move(Vector3.zero, false, false);
                        }
                        break;
                    #endregion
                    #region PoliceManStatic
                    case CharacterAction.PoliceManStatic:
                        {
                            print("coming here");
                            float distance = Vector3.Distance(player.transform.position, transform.position);
                            // One-shot activation: once isPlayerInRange is set this block is
                            // skipped, and it cannot fire while the game is over.
                            if (activeEnemy == true && isPlayerInRange == false && GlobalConstant.isGameOver==false)
                            {
                                print("coming here00000000");
                                isPlayerInRange = true;
                                if (agent.enabled == false)
                                {
                                    // The agent is switched on and warped to the current position
                                    // so its internal position matches the transform before a path
                                    // is requested.
                                    agent.enabled = true;
                                }
                                agent.speed = 6;
                                agent.Warp(this.gameObject.transform.position);
                                agent.SetDestination(player.transform.position);
                                targetlook = Quaternion.LookRotation(player.transform.position - transform.position);
                                // With a factor of 100, t exceeds 1 at any normal frame rate and
                                // Quaternion.Lerp clamps it, so the policeman faces the player
                                // instantly.
                                transform.rotation = Quaternion.Lerp(transform.rotation, targetlook, Time.deltaTime * 100f);
                                h_animator.SetBool("isShooter", true);
                                if (WeaponObj != null)
                                {
                                    WeaponObj.SetActive(true);
                                }

                                GlobalConstant.isEnemyFight = false;
                                h_animator.SetBool("StartFight", false);
                                h_animator.SetBool("weaponOn", true);
                                if (weapon)
                                {
                                    weapon.LaunchWeapon(0);
                                }

                                if (agent.remainingDistance > agent.stoppingDistance && agent.remainingDistance != Mathf.Infinity)
                                {
                                    HandsUpStop();
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(false);

                                    }
                                    h_animator.SetBool("weaponOn", false);
                                    agent.speed = 6;
                                    GetComponent<ThirdPersonCharacter>().enabled = true;
                                }
                            }
                            // Runs on the activation pass and on every later pass, chasing the
                            // player and picking melee, gunfire or running the same way as the
                            // PoliceMan role.
                            if (isPlayerInRange)
                            {

                                agent.SetDestination(player.transform.position);
                                targetlook = Quaternion.LookRotation(player.transform.position - transform.position);
                                transform.rotation = Quaternion.Lerp(transform.rotation, targetlook, Time.deltaTime * 10f);


                                if (agent.remainingDistance <= agent.stoppingDistance)
                                {
                                    // HandsUpPlay only starts the audio source if it is silent, so
                                    // calling it on every pass does not restart the clip.
                                    HandsUpPlay();
                                    GetComponent<ThirdPersonCharacter>().enabled = false;

                                    float ditance = Vector3.Distance(player.transform.position, transform.position);
                                    if (ditance <= fightrangeDistance)
                                    {
                                        GlobalConstant.isEnemyFight = true;
                                        h_animator.SetBool("StartFight", true);
                                        if (WeaponObj != null)
                                        {
                                            WeaponObj.SetActive(false);

                                        }
                                    }
                                    else
                                    {
                                        if (WeaponObj != null)
                                        {
                                            WeaponObj.SetActive(true);
                                        }

                                        GlobalConstant.isEnemyFight = false;
                                        h_animator.SetBool("StartFight", false);
                                        h_animator.SetBool("weaponOn", true);
                                        if (weapon)
                                        {
                                            weapon.LaunchWeapon(0);

                                        }
                                    }

                                }
                                else if (agent.remainingDistance > agent.stoppingDistance && agent.remainingDistance != Mathf.Infinity)
                                {
                                    HandsUpStop();
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(false);

                                    }
                                    h_animator.SetBool("weaponOn", false);
                                    agent.speed = 6;
                                    GetComponent<ThirdPersonCharacter>().enabled = true;



                                }
                                // After game over the policeman wanders instead and drops the
                                // latch; the activation block above stays closed while the game is
                                // over.
                                if (GlobalConstant.isGameOver == true)
                                {
                                    if (agent.remainingDistance <= agent.stoppingDistance)
                                    {
                                        MuckAbout();
                                    }
                                    else if (agent.remainingDistance > agent.stoppingDistance)
                                    {

                                        character.Move(agent.desiredVelocity / 2, false, false);
                                    }
                                    else
                                    {
                                        character.Move(Vector3.zero, false, false);
                                    }
                                    h_animator.SetBool("onGameOver", true);
                                    isPlayerInRange = false;
                                }


                            }
                            break;
                        }
                    #endregion
                    #region PoliceMan
                    // Same chase, melee and shoot logic as Shooter, plus the hands-up audio when
                    // stopped near the player.
                    case CharacterAction.PoliceMan:

                        if (isAttack == true)
                        {

                            agent.SetDestination(player.transform.position);
                            targetlook = Quaternion.LookRotation(player.transform.position - transform.position);
                            transform.rotation = Quaternion.Lerp(transform.rotation, targetlook, Time.deltaTime * 10f);


                            if (agent.remainingDistance <= agent.stoppingDistance)
                            {
                                HandsUpPlay();
                                GetComponent<ThirdPersonCharacter>().enabled = false;

                                float ditance = Vector3.Distance(player.transform.position, transform.position);
                                if (ditance <= fightrangeDistance)
                                {
                                    GlobalConstant.isEnemyFight = true;
                                    h_animator.SetBool("StartFight", true);
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(false);

                                    }
                                }
                                else
                                {
                                    if (WeaponObj != null)
                                    {
                                        WeaponObj.SetActive(true);
                                    }

                                    GlobalConstant.isEnemyFight = false;
                                    h_animator.SetBool("StartFight", false);
                                    h_animator.SetBool("weaponOn", true);
                                    if (weapon)
                                    {
                                        weapon.LaunchWeapon(0);

                                    }
                                }

                            }
                            else if (agent.remainingDistance > agent.stoppingDistance && agent.remainingDistance != Mathf.Infinity)
                            {
                                HandsUpStop();
                                if (WeaponObj != null)
                                {
                                    WeaponObj.SetActive(false);

                                }
                                h_animator.SetBool("weaponOn", false);
                                agent.speed = 6;
                                GetComponent<ThirdPersonCharacter>().enabled = true;



                            }
                        }
                        else
                        {
                            // A policeman that is not attacking only wanders while alive.
                            if (status.hp > 0)
                            {
                                if (agent.remainingDistance <= agent.stoppingDistance)
                                {
                                    MuckAbout();
                                }
                                else if (agent.remainingDistance > agent.stoppingDistance)
                                {

                                    character.Move(agent.desiredVelocity / 2, false, false);
                                }
                                else
                                {
                                    character.Move(Vector3.zero, false, false);
                                }
                            }
                        }
                        if (GlobalConstant.isGameOver == true)
                        {
                            isAttack = false;
                            h_animator.SetBool("onGameOver", true);

                        }

                        break;
                        #endregion
                }


            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.Message);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }



    /// <summary>
    /// Stops the hands-up audio only if it is playing; called whenever the policeman resumes
    /// running toward the player.
    /// </summary>
    public void HandsUpStop()
    {
        if (audioSource.isPlaying == true)
        {
            audioSource.Stop();
        }
    }

    public void HandsUpPlay()
    {
        if (audioSource.isPlaying == false)
        {
            audioSource.Play();
        }
    }



    /// <summary>
    /// Reacts to gunfire according to role and does nothing once the character is dead.
    /// </summary>
    public void RunOnFire()
    {
        if (status.hp <= 0)
        {
            return;
        }
        switch (charaterAction)
        {
            case CharacterAction.Fighter:
                // Fighters and runners flee at speed 6 only while the player is on foot.
                if (GlobalConstant.isOnVehicle == false)
                {
                    h_animator.SetBool("RunOnfire", true);
                    agent.speed = 6;
                }
                break;
            case CharacterAction.Runner:
                if (GlobalConstant.isOnVehicle == false)
                {
                    h_animator.SetBool("RunOnfire", true);
                    agent.speed = 6;
                }
                break;
            case CharacterAction.Shooter:
                // Shooters return fire only until police activation; after that the RunOnFire call
                // is ignored for them.
                if (GlobalConstant.policeManActive == false)
                {
                    agent.ResetPath();
                    isAttack = true;
                    h_animator.SetBool("isShooter", true);
                    h_animator.SetBool("RunOnfire", false);
                }
                break;
            // PoliceMan always starts attacking, with no global condition.
            case CharacterAction.PoliceMan:
                agent.ResetPath();
                isAttack = true;
                h_animator.SetBool("isShooter", true);
                h_animator.SetBool("RunOnfire", false);
                break;

            default:
                break;

        }

    }

    /// <summary>
    /// Runs 8 seconds after a fighter is hit (scheduled with Invoke); it restores movement at speed
    /// 7 and sends the fighter back to wandering with a fresh random target.
    /// </summary>
    void MoveControlAfterAttack()
    {
        GlobalConstant.isEnemyFight = false;
        GetComponent<ThirdPersonCharacter>().enabled = true;
        WeaponObj.SetActive(false);
        agent.speed = 7;
        isAttack = false;
        AttackAnimControl(isAttack);
        agent.enabled = true;
        agent.ResetPath();
        MuckAbout();


    }

    /// <summary>
    /// Attack and running animations are mutually exclusive: true sets isAttack and clears isRun
    /// and RunOnfire, false does the opposite.
    /// </summary>
    private void AttackAnimControl(bool h_attack)
    {
        h_animator.SetBool("isAttack", h_attack);
        h_animator.SetBool("isRun", !h_attack);
        h_animator.SetBool("RunOnfire", !h_attack);
    }

    void OnDestroy()
    {
        // Clearing the flag ends the ChangePosition loop condition.
        isActive = false;
    }
}
