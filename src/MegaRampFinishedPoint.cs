/*
 * When a collider tagged tagObj enters the trigger, marks the game a success 20 seconds later,
 * unless GlobalConstant.isGameOver is true by then.
 */
using UnityEngine;

public class MegaRampFinishedPoint : MonoBehaviour
{
	public string tagObj = "vehicle_collider";

	// Use this for initialization
	void Start ()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag (tagObj)) {
			Debug.Log (other.gameObject.name);
			print ("isCollision_On");
			Invoke ("GameSuccess", 20f);
		}
	}

	void GameSuccess()
	{
		if (!GlobalConstant.isGameOver) {
			GlobalConstant.isGameSuccess = true;
		}
	}
}
