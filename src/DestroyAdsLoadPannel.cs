/*
 * Destroys its own GameObject 0.3 seconds after each enable.
 */
using UnityEngine;

public class DestroyAdsLoadPannel : MonoBehaviour {
	void OnEnable () {
		Destroy(gameObject,0.3f);	
	}
}
