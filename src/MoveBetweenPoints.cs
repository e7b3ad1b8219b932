using UnityEngine;
/// <summary>
/// Moves the object 0.1 units per frame along its local right axis, turning back at x 4 and at x
/// -4.
/// </summary>
public class MoveBetweenPoints : MonoBehaviour
{
	float step = 0.1f;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate(Vector2.right*step);
		if (transform.position.x >= 4f) {
			step = -0.1f;
		}
		if (transform.position.x <= -4f) {
			step = 0.1f;
		}
	}
}
