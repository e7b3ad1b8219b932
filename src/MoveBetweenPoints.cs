using UnityEngine;
/// <summary>
/// Moves the object 0.1 units per frame along its local right axis, pulled back when x is at or
/// below 4.
/// </summary>
public class MoveBetweenPoints : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate(Vector2.right*0.1f);
		Vector3 pos = transform.position;
		if (pos.x <= 4f) {
			transform.Translate(-Vector2.right*0.1f);
		}
		if (transform.position.x == -4f) {
			transform.Translate(Vector2.right*0.1f);
		}
	}
}
