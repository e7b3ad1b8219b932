/*
 * Drives a passenger that walks by NavMeshAgent to doorPoint, then plays a scripted boarding
 * sequence once it touches a trigger tagged "passengerSitPoint". Update sends the agent toward the
 * door until OnTriggerEnter sets isStop. From then on, Update freezes physics and calls GetinCar
 * every frame. GetinCar steps through PlayerCarStatus: each stage waits for the current animation
 * to reach normalized time 1, rewinds it to 0, writes the next stage into the animator float
 * "CarStatus" and moves on. GlobalConstant.passengerInCar decides, in OnEnable and in the Sit
 * stage, whether the passenger stays seated or leaves the car.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIPassenger : MonoBehaviour
{
    public Animator animator;
    public Transform doorPoint;
    public Rigidbody rigidBody;
    public NavMeshAgent navMeshAgent;
    public Transform sitPoint;
    public Transform triggerHandle;
    public float moveSpeed = 10f;
    bool gettingOnCar, isStop, closeDoor;
    /// <summary>
    /// Current boarding stage. It starts at Idle (0) and only ever grows by one, so the stage order
    /// is the enum's order.
    /// </summary>
    PlayerCarStatus playerCarStatus;
    /// <summary>
    /// Lets the exit branch of the Sit stage run only once.
    /// </summary>
    bool isRun = false;
    /// <summary>
    /// Stops DestroyObject from being scheduled again while the CloseDoor stage repeats every
    /// frame.
    /// </summary>
    bool isDestroy;
    // Use this for initialization
    void Start()
    {
    }
    /// <summary>
    /// With passengerInCar true, the passenger walks on the NavMesh. Otherwise root motion is
    /// turned on and the agent is left as it is.
    /// </summary>
    void OnEnable()
    {
        if (GlobalConstant.passengerInCar == true)
        {
            rigidBody.isKinematic = false;
            navMeshAgent.enabled = true;
            animator.SetBool("walk", true);
        }
        else
        {
            rigidBody.isKinematic = false;
            animator.applyRootMotion = true;
        }
    }
    /// <summary>
    /// Update calls this once per frame after isStop is set, and each call does one frame of work
    /// for the current stage. Moves are scaled by Time.deltaTime to 3 units and 250 degrees per
    /// second.
    /// </summary>
    public void GetinCar()
    {
        switch (playerCarStatus)
        {
            case PlayerCarStatus.Idle:
                {
                    // Parenting under sitPoint puts the passenger in that hierarchy, whose
                    // transform.root the Sit and CloseDoor stages later change.
                    transform.parent = sitPoint.transform;
                    animator.SetFloat("CarStatus", (float)PlayerCarStatus.OpenDoor);
                    transform.position = Vector3.MoveTowards(transform.position, triggerHandle.position, Time.deltaTime * 3);
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, triggerHandle.rotation, Time.deltaTime * 250);
                    // MoveTowards and RotateTowards land exactly on their target, so this exact
                    // comparison does pass. At 60 fps a handle 1 unit away is reached after 20
                    // frames of 0.05 units.
                    if (transform.position == triggerHandle.position && transform.rotation == triggerHandle.rotation)
                    {
                        animator.ForceStateNormalizedTime(0);
                        playerCarStatus += 1;
                    }
                }
                break;
            case PlayerCarStatus.OpenDoor:
                {


                    // normalizedTime reaches 1 when one play of the clip ends. The rewind to 0
                    // lets the next stage's test start from zero.
                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        animator.ForceStateNormalizedTime(0);
                        animator.SetFloat("CarStatus", (float)PlayerCarStatus.inCar);
                        playerCarStatus += 1;
                    }
                    else
                    {
                        // The door turns toward -45 degrees of yaw only after 20% of the clip. At
                        // 250 degrees per second, those 45 degrees take about 0.18 s.
                        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.2f)
                        {
                            doorPoint.localRotation = Quaternion.RotateTowards(doorPoint.transform.localRotation, Quaternion.Euler(0, -45, 0), Time.deltaTime * 250);
                        }
                    }
                }
                break;
            case PlayerCarStatus.inCar:
                {

                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        animator.ForceStateNormalizedTime(0);
                        animator.SetFloat("CarStatus", (float)PlayerCarStatus.RollDoor);
                        playerCarStatus += 1;
                    }
                    else
                    {
                        // After 30% of the clip, the passenger slides from the handle to sitPoint.
                        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, sitPoint.position, Time.deltaTime * 3);
                            transform.rotation = Quaternion.RotateTowards(transform.rotation, sitPoint.rotation, Time.deltaTime * 250);
                        }
                    }
                }
                break;
            case PlayerCarStatus.RollDoor:
                {

                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        animator.ForceStateNormalizedTime(0);
                        animator.SetFloat("CarStatus", (float)PlayerCarStatus.Sit);
                        playerCarStatus += 1;
                    }
                    else
                    {
                        // In the second half of the clip, the door turns back to zero yaw.
                        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f)
                        {
                            doorPoint.localRotation = Quaternion.RotateTowards(doorPoint.transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 250);
                        }
                    }


                }
                break;
            case PlayerCarStatus.Sit:
                {
                    // This check repeats every frame while the passenger sits.
                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        if (GlobalConstant.passengerInCar == true)
                        {
                            // Disabling the component stops Update, so the passenger stays seated,
                            // though the rest of this block still runs this frame. If the
                            // component is enabled again with the flag false, Update resumes in
                            // this stage, because isStop and playerCarStatus keep their values.
                            GetComponent<AIPassenger>().enabled = false;
                        }
                        animator.applyRootMotion = false;
                        var root = transform.root;
                        root.GetComponent<Rigidbody>().isKinematic = false;
                        // clearDistance is 50000 while seated and goes back to 150 once the exit
                        // starts.
                        root.GetComponent<DestroyGameObject>().clearDistance = 50000;
                        // Starts the exit: switches the animation to OutCar and keeps the root's
                        // Rigidbody kinematic while it plays.
                        if (GlobalConstant.passengerInCar == false && isRun == false)
                        {
                            isRun = true;
                            animator.SetFloat("CarStatus", (float)PlayerCarStatus.OutCar);
                            animator.ForceStateNormalizedTime(0);
                            root = transform.root;
                            root.GetComponent<Rigidbody>().isKinematic = true;
                            root.GetComponent<DestroyGameObject>().clearDistance = 150;
                            playerCarStatus += 1;
                        }
                    }
                }
                break;
            case PlayerCarStatus.OutCar:
                {
                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                    {
                        animator.SetFloat("CarStatus", (float)PlayerCarStatus.CloseDoor);
                        animator.ForceStateNormalizedTime(0);
                        playerCarStatus += 1;
                    }
                    else
                    {
                        // In the OutCar clip the door opens after 10% and the passenger moves back
                        // to the handle after 30%. The else keeps these two steps from running in
                        // the same frame.
                        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f)
                        {
                            transform.position = Vector3.MoveTowards(transform.position, triggerHandle.position, Time.deltaTime * 3);
                            transform.rotation = Quaternion.RotateTowards(transform.rotation, triggerHandle.rotation, Time.deltaTime * 250);
                        }
                        else
                        {
                            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.1f)
                            {
                                doorPoint.localRotation = Quaternion.RotateTowards(doorPoint.transform.localRotation, Quaternion.Euler(0, -45, 0), Time.deltaTime * 250);
                            }
                        }

                    }
                }
                break;
            case PlayerCarStatus.CloseDoor:
                {
                    // This stage never advances, so after the clip's halfway mark the whole block
                    // runs every frame. The door keeps turning shut while isDestroy holds the
                    // destroy timer to one.
                    if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f)
                    {
                        doorPoint.localRotation = Quaternion.RotateTowards(doorPoint.transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 250);
                        var root = transform.root;
                        root.GetComponent<Rigidbody>().isKinematic = false;
                        // The root Rigidbody becomes dynamic again, starting from zero velocity.
                        root.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        // The passenger gets its collider back, becomes kinematic and leaves the
                        // car hierarchy before it is removed.
                        GetComponent<CapsuleCollider>().enabled = true;
                        GetComponent<Rigidbody>().isKinematic = true;
                        transform.parent = null;
                        if (isDestroy == false)
                        {
                            isDestroy = true;
                            DestroyObject();
                        }


                    }
                }
                break;
        }
    }

    /// <summary>
    /// Removes the passenger 10 seconds after the call.
    /// </summary>
    void DestroyObject()
    {
        Destroy(gameObject, 10);
    }

    // Update is called once per frame
    void Update()
    {
        // Without a doorPoint, the passenger does nothing.
        if (doorPoint != null)
        {
            if (isStop == false)
            {
                // The goal is sent again every frame, so the agent follows doorPoint if it moves.
                navMeshAgent.SetDestination(doorPoint.position);
            }
            else
            {
                // Physics, agent and collider are switched off so they do not act against the
                // scripted moves in GetinCar.
                rigidBody.isKinematic = true;
                navMeshAgent.enabled = false;
                GetComponent<CapsuleCollider>().enabled = false;
                GetinCar();
            }
        }
    }

    /// <summary>
    /// Reaching the sit-point trigger ends the walk, and the boarding sequence starts on the next
    /// Update.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "passengerSitPoint")
        {
            isStop = true;
            animator.SetBool("walk", false);
        }
    }
    /// <summary>
    /// Member order is stage order. GetinCar advances with += 1 and passes the value to the
    /// animator as the float "CarStatus" (Idle 0 to CloseDoor 6), so reordering changes both the
    /// sequence and the values the animator gets.
    /// </summary>
    public enum PlayerCarStatus
    {
        Idle = 0,
        OpenDoor,
        inCar,
        RollDoor,
        Sit,
        OutCar,
        CloseDoor
    }
}
