/*
 * Removes its GameObject a set number of seconds after starting.
 */
using UnityEngine;
public class DestroyObject : MonoBehaviour {
	public float time = 3f;
	void Start () {
		Destroy (gameObject , time);
	}
}
