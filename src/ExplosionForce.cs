/*
 * On start, pushes every rigidbody within radius away from this object's position with an
 * explosion force, then removes the object five seconds later.
 */
using UnityEngine;

public class ExplosionForce : MonoBehaviour {
	
	public float radius = 5.0f;
	public float power = 10.0f;
	
	 void Start()  
	 {
    Vector3 explosionPos = transform.position;
    Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
    foreach (Collider hit in colliders) 
		{
			Rigidbody rb = hit.GetComponent<Rigidbody>();
			if (rb != null)
				rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
    	}
	  Destroy(gameObject,5.0f);
         }
}
