/*
 * Eases the camera toward the target's position and rotation each frame; at speed 1 and 60 fps it
 * closes about 1.7% of the remaining gap per frame.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour
{
	public float speed=1;
	public Transform target;
	private Quaternion targetlook;
	public float distance;
	private Vector3 destination;
	private Vector3 projection;
	public bool IsFirstSceneCam = false;
	public GameObject scene2;
    // Use this for initialization
    void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
			transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * speed);
			transform.rotation = Quaternion.Lerp (transform.rotation, target.rotation, Time.deltaTime * speed);
	}
}
