/*
 * On each left click, moves this object to the clicked surface point and tells another object to
 * target it.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
	public class PlaceTargetWithMouse : MonoBehaviour
	{
		public GameObject setTargetOn;
		public float surfaceOffset = 1.5f;

		private void Update ()
		{
			if (Input.GetMouseButtonDown (0))
			{
				RaycastHit hit;
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit))
				{
					// The surfaceOffset of 1.5 lifts the point along the surface normal.
					transform.position = hit.point + (hit.normal*surfaceOffset);

					// Sends "SetTarget" with this transform to setTargetOn, if one is set.
					if (setTargetOn != null)
						setTargetOn.SendMessage("SetTarget", transform);
				}
			}
		}
	}
}
