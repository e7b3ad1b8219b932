/*
 * Every 0.2 seconds collects the AICharacterControl components on colliders within radius of
 * areaCenterPoint. While GlobalConstant.runOnFire or policeManActive is set, it calls RunOnFire on
 * each enabled character and then clears the flag. A flag therefore waits until at least one
 * character is in range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class NearObjectController : MonoBehaviour 
{
	public enum CharacterAction
	{
		Fighter,
		Runner,
		Shooter,
		PoliceManStatic,
		PoliceMan,
		Other
	}
	public List<AICharacterControl> nearObjects = new List<AICharacterControl>();
	Collider[] objects;
	StatusInGame status;
	public Transform areaCenterPoint;
	public float radius = 30f;
	// Use this for initialization
	void Start()
	{
		// The static flag is cleared on start so that an old request is not acted on.
		GlobalConstant.runOnFire = false;
		StartCoroutine (FindNearestObject ());
	}
	public  IEnumerator FindNearestObject()
	{
		while (true) {

			objects = Physics.OverlapSphere (areaCenterPoint.transform.position, radius);
			nearObjects = objects.Where (e => (e.GetComponent<AICharacterControl> () != null))
				.Select (d => d.GetComponent<AICharacterControl> ()).ToList ();
			nearObjects = nearObjects.Where (d => d != null).ToList();
			if (nearObjects.Count > 0) {
				if (GlobalConstant.runOnFire) {
					IsFire();
				}

				if (GlobalConstant.policeManActive) {
					PoliceManFire();
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	public void IsFire()
	{

		for (int i = 0; i <= nearObjects.Count-1; i++) {
			if (nearObjects [i].enabled) {
				nearObjects [i].RunOnFire ();
				// Removing the entry and stepping i back keeps the next character from being
				// skipped. Disabled characters stay in the list.
				nearObjects.RemoveAt (i);
				i--;
			}
		}

		GlobalConstant.runOnFire = false;
	}
	public void PoliceManFire()
	{
		for (int i = 0; i <= nearObjects.Count-1; i++) {
			if (nearObjects [i].enabled) {
				nearObjects [i].RunOnFire ();
				nearObjects.RemoveAt (i);
				i--;
			}
		}

		GlobalConstant.policeManActive = false;
	}

}
