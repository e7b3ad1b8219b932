using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class activateOBjects : MonoBehaviour {
	public GameObject[] WatermelonObjects;
	public GameObject[] effect;
	public Animator man;
	public GameObject Missionfail;
	private bool isclapping;
	private bool isFailing;
	public bool isAlive = true;
	// Use this for initialization
	void Start () {
		// Effects appear three seconds after start (two seconds here plus one in the coroutine),
		// watermelons half a second later.
		Invoke("ActivateStart",2f);
	}

	private void ActivateStart(){
		StartCoroutine("ActivateObj");
	}

	IEnumerator ActivateObj(){
		yield return new WaitForSeconds(1f);
		
		for (int i = 0; i < effect.Length; i++) {
			effect [i].SetActive (true);
		}
		yield return new WaitForSeconds(.5f);
		for (int i = 0; i < WatermelonObjects.Length; i++) {
			WatermelonObjects [i].SetActive (true);
 		}
		

	}
	  
	// Update is called once per frame
	void Update () {
		// isclapping stops the clap bool from being set every frame.
		if (GlobalConstant.isGameSuccess && !isclapping) {
			man.SetBool ("clap", true);
			isclapping = true;
		}

		// Once isAlive is false, watermelons detach from their parent and fall under physics; the
		// fail popup follows four seconds later. isFailing makes this happen once.
		if (!isAlive && !isFailing) {
			isFailing = true;
			for (int i = 0; i < WatermelonObjects.Length; i++) {
				if (WatermelonObjects [i]) {
					WatermelonObjects [i].AddComponent<Rigidbody> ();
					WatermelonObjects [i].transform.SetParent (null);
				}
			}
			Invoke("FailPopUp",4 );
		}
		
	}

	private void FailPopUp(){
		Missionfail.SetActive(true);
	}
}
