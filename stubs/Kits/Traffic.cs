// Stand-in for the traffic system and vehicle kits (AIContoller, AIVehicle, Node, CreateAI,
// VehicleControl, GameControl, CarComponents, PositionManager, ...): cars that drive along nodes,
// the traffic spawner and clearer, the player's car control, the follow camera settings and the
// race's position board.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Who drives a vehicle.</summary>
public enum VehicleStatus { AI, Player }

/// <summary>The side of the road a vehicle keeps to.</summary>
public enum WayMove { Right, Left }

/// <summary>Keyboard (simple) or on-screen (touch) controls.</summary>
public enum ControlMode { simple = 1, touch = 2 }

/// <summary>
/// The traffic manager; manager is the one in the scene.
/// </summary>
public class AIContoller : MonoBehaviour
{
	public static AIContoller manager;
	public VehicleCamera vehicleCamera;

	void Awake()
	{
		manager = this;
	}
}

/// <summary>
/// A camera that follows target from distance behind and height above, looking down by Angle
/// degrees.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 6f;
	public float height = 2f;
	public float Angle = 10f;

	void LateUpdate()
	{
		if (target == null)
			return;
		Quaternion yaw = Quaternion.Euler(0f, target.eulerAngles.y, 0f);
		transform.position = target.position - yaw * Vector3.forward * distance + Vector3.up * height;
		transform.rotation = Quaternion.Euler(Angle, target.eulerAngles.y, 0f);
	}
}

/// <summary>
/// The controls setting of the game; manager is the one in the scene.
/// </summary>
public class GameControl : MonoBehaviour
{
	public static GameControl manager;
	public ControlMode controlMode = ControlMode.simple;

	void Awake()
	{
		manager = this;
	}
}

/// <summary>
/// A point of the road network, linked to the nodes before and after it; widthDistance is the
/// distance from the middle of the road to a lane.
/// </summary>
public class Node : MonoBehaviour
{
	public Transform previousNode;
	public Transform nextNode;
	public float widthDistance = 5f;
}

/// <summary>
/// A vehicle of the traffic. While enabled, an AI vehicle whose myStatue is "NextPoint" drives in
/// its wayMove lane from currentNode to nextNode, then on to that node's next node.
/// </summary>
public class AIVehicle : MonoBehaviour
{
	public VehicleStatus vehicleStatus = VehicleStatus.AI;
	public WayMove wayMove = WayMove.Right;
	public string myStatue = "NextPoint";
	public Transform currentNode;
	public Transform nextNode;
	/// <summary>The camera shown when this vehicle finishes a race.</summary>
	public GameObject LastCamera;
	public float speed = 10f;
	/// <summary>How near to its lane point a node counts as reached.</summary>
	public float reachDistance = 2f;

	void Update()
	{
		if (vehicleStatus != VehicleStatus.AI || myStatue != "NextPoint" || nextNode == null)
			return;
		Vector3 point = LanePoint();
		transform.position = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
		Vector3 ahead = point - transform.position;
		ahead.y = 0f;
		if (ahead.magnitude > 0.01f)
			transform.rotation = Quaternion.LookRotation(ahead);
		if (Vector3.Distance(transform.position, point) <= reachDistance)
		{
			Node node = nextNode.GetComponent<Node>();
			currentNode = nextNode;
			nextNode = node != null ? node.nextNode : null;
		}
	}

	/// <summary>The point of nextNode on this vehicle's lane, to the side of the road from currentNode.</summary>
	Vector3 LanePoint()
	{
		Node node = nextNode.GetComponent<Node>();
		if (node == null || currentNode == null)
			return nextNode.position;
		Vector3 along = nextNode.position - currentNode.position;
		along.y = 0f;
		Vector3 right = Vector3.Cross(Vector3.up, along.normalized);
		return nextNode.position + right * (wayMove == WayMove.Right ? node.widthDistance : -node.widthDistance);
	}
}

/// <summary>
/// The traffic spawner: the game only switches it on and off.
/// </summary>
public class CreateAI : MonoBehaviour
{
}

/// <summary>
/// Removes a traffic vehicle once it is farther than clearDistance from the main camera; a vehicle
/// the player drives stays.
/// </summary>
public class DestroyGameObject : MonoBehaviour
{
	public float clearDistance = 150f;

	void Update()
	{
		Camera cam = Camera.main;
		AIVehicle ai = GetComponent<AIVehicle>();
		if (cam == null || ai != null && ai.vehicleStatus == VehicleStatus.Player)
			return;
		if (Vector3.Distance(transform.position, cam.transform.position) > clearDistance)
			Destroy(gameObject);
	}
}

/// <summary>
/// Drives the player's vehicle from the Vertical and Horizontal axes (through CFInput, so the touch
/// stick when on screen); it steers only while moving, and its body's velocity follows. A vehicle with an AIVehicle is driven only while its status is Player; a
/// kinematic body stays put.
/// </summary>
public class VehicleControl : MonoBehaviour
{
	public float maxSpeed = 20f;
	public float turnSpeed = 60f;

	void Update()
	{
		AIVehicle ai = GetComponent<AIVehicle>();
		Rigidbody body = GetComponent<Rigidbody>();
		if (ai != null && ai.vehicleStatus != VehicleStatus.Player || body != null && body.isKinematic)
			return;
		float throttle = CFInput.GetAxis("Vertical");
		float steer = CFInput.GetAxis("Horizontal");
		transform.Rotate(0f, steer * throttle * turnSpeed * Time.deltaTime, 0f);
		transform.position += transform.forward * throttle * maxSpeed * Time.deltaTime;
		if (body != null)
			body.velocity = transform.forward * throttle * maxSpeed;
	}
}

/// <summary>
/// The parts of a car the game reaches: the follow camera's framing, the weapon boxes, and the
/// second door, seat and door handle for a passenger.
/// </summary>
public class CarComponents : MonoBehaviour
{
	[System.Serializable]
	public class CameraViewSetting
	{
		public float distance = 6f;
		public float height = 2f;
		public float Angle = 10f;
	}

	public CameraViewSetting cameraViewSetting = new CameraViewSetting();
	public GameObject weaponBoxes;
	public Transform door2nd;
	public Transform sitPoint2;
	public Transform handleTrigger2;
}

/// <summary>
/// The race's position board: while active, it ranks the racers (every InfoItem) each frame, by
/// the checkpoint number passed and then by the distance to the next node; 1 is the leader.
/// </summary>
public class PositionManager : MonoBehaviour
{
	void Update()
	{
		InfoItem[] racers = FindObjectsOfType<InfoItem>().OrderByDescending(r => r.crossCheckPointCounter)
			.ThenBy(r => r.target == null ? float.MaxValue : Vector3.Distance(r.transform.position, r.target.position)).ToArray();
		for (int i = 0; i < racers.Length; i++)
			racers[i].postionItem = i + 1;
	}
}
