/*
 * Sets the shared GlobalConstant.isWalkOnWater flag while inside a trigger tagged water, clearing
 * it on start and exit.
 */
using UnityEngine;

public class FootStepController : MonoBehaviour
{
		
	void Start ()
	{
		GlobalConstant.isWalkOnWater = false;
   }

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "water") {	
			GlobalConstant.isWalkOnWater = true;
		}
	}
	
       void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "water") {	
			GlobalConstant.isWalkOnWater = false;
		}
	}
}
