/*
 * A trigger at a finish point. When a collider tagged ObjTag enters, it swaps the main camera for
 * this point's camera, shows the optional particles and sets GlobalConstant.isGameSuccess.
 */
using UnityEngine;

using UnityEngine.UI;

public class GameSuccessPoint : MonoBehaviour {

	public GameObject MainCamera;
	public GameObject PointCamera;
	public GameObject successPartcile;
	public string ObjTag = "vehicle_collider";

	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag (ObjTag)) {

			MainCamera.SetActive (false);
			PointCamera.SetActive (true);

			if(successPartcile!=null)
				successPartcile.SetActive(true);

			GameSuccessCall ();

		}
	}

	void GameSuccessCall ()
	{
		GlobalConstant.isGameSuccess = true;
	}
}
