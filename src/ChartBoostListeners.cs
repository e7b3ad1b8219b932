/*
 * Defines empty enable and disable hooks, so this component attaches no listeners.
 */
using UnityEngine;

public class ChartBoostListeners : MonoBehaviour {

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

}
