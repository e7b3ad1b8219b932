/*
 * Follows one car's progress in racing mode, where GlobalConstant.Mode is 4, and switches itself
 * off in any other mode. Node triggers advance the car's checkpoint counter and aim target at the
 * node's next node; for the player they also set the shared wrong-way flag. At the finish point
 * the player's race ends in success only when going the right way past checkpoint 100, while an AI
 * car stops and hides its label. Each frame the player's race position goes to
 * GlobalConstant.playerRank, AI cars show theirs as an ordinal, and the distance to the target is
 * refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoItem : MonoBehaviour
{
    public Transform target; //node Target
    public int postionItem; //Player position in parent list (Gameobject)

    public Text ShowInfoText;
    int tempPostionItem;
    public bool isPlayer;
    Transform nextNode;
    public int crossCheckPointCounter;

    string tagNode = "Node";
    string tagFinishPoint = "finishPoint";
    NodeCounter nodeCounter;
    public VehicleControl vehicleControl;
    public AIVehicle aIVehicle;
    public Rigidbody vehicleRigidbody;
    bool isFinishedCross;
    public float distance;

    private void Start()
    {
        if (GlobalConstant.Mode != 4)
        {
            this.enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(tagNode))
        {
            nodeCounter = other.gameObject.GetComponent<NodeCounter>();
            if (isPlayer)
            {
                // A node counts only if it is not behind the last one and no more than 10 ahead:
                // with the counter at 20, node 18 or node 35 sets wrong way and keeps 20, while
                // node 25 clears the flag and moves the counter to 25.
                if (nodeCounter.CheckPointNum < crossCheckPointCounter || (nodeCounter.CheckPointNum - crossCheckPointCounter) > 10)
                {
                    GlobalConstant.isWorngWay = true;
                }
                else
                {
                    GlobalConstant.isWorngWay = false;
                    crossCheckPointCounter = nodeCounter.CheckPointNum;
                }
            }

            if (!isPlayer)
            {
                // AI cars stop counting once they have finished.
                if (!isFinishedCross)
                {
                    crossCheckPointCounter = nodeCounter.CheckPointNum;
                }
            }
            nextNode = nodeCounter.node.nextNode;
            if (nextNode != null)
            {
                target = nextNode; //update target node if is crross check point
            }
        }

        if (other.gameObject.CompareTag(tagFinishPoint))
        {
            if (isPlayer)
            {
                // The player needs a counter above 100, so crossing the finish before passing a
                // node numbered above 100 does nothing.
                if (!GlobalConstant.isWorngWay && crossCheckPointCounter > 100)
                {
                    AIContoller.manager.vehicleCamera.gameObject.SetActive(false);
                    aIVehicle.LastCamera.SetActive(true);
                    GlobalConstant.isGameSuccess = true;
                    aIVehicle.enabled = false;
                    vehicleRigidbody.drag = 1;
                }
            }
            else
            {
                isFinishedCross = true;
                ShowInfoText.enabled = false;
                aIVehicle.enabled = false;
                vehicleRigidbody.drag = 3;
            }
        }
    }

    private void Update()
    {
        if (GlobalConstant.Mode == 4)
        {
            if (isPlayer)
            {
                GlobalConstant.playerRank = postionItem;
            }
            if (!isPlayer)
            {
                // The label is rewritten only when the position changes: 1 gives 1st, 4 gives 4th.
                if (tempPostionItem != postionItem)
                {
                    tempPostionItem = postionItem;
                    if (postionItem == 1)
                    {
                        ShowInfoText.text = postionItem + "st";
                    }

                    else if (postionItem == 2)
                    {
                        ShowInfoText.text = postionItem + "nd";
                    }
                    else if (postionItem == 3)
                    {
                        ShowInfoText.text = postionItem + "rd";
                    }
                    else
                    {
                        ShowInfoText.text = postionItem + "th";
                    }
                }
            }

            if (target != null)
            {
                // show distance from target                             
                distance = Vector3.Distance(target.transform.position, transform.position);

            }
        }
    }
}
