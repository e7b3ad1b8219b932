/*
 * Places a car on its road node at start and hands the node links to its AIVehicle.
 */
using UnityEngine;

public class AutoRunCar : MonoBehaviour
{
    public Node CurrentNode;
    public AIVehicle AIVehicleScript;

    // Use this for initialization
    void Start()
    {
        AIVehicleScript.wayMove = WayMove.Left;
        AIVehicleScript.myStatue = "NextPoint";
        transform.LookAt(CurrentNode.previousNode);
        AIVehicleScript.currentNode = CurrentNode.transform;
        AIVehicleScript.nextNode = CurrentNode.nextNode;
        // Runs after LookAt, so the sideways offset of widthDistance is along the car's own
        // facing.
        transform.position = transform.TransformPoint(CurrentNode.widthDistance, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
