using UnityEngine;

public class SceneSwitch_GT : MonoBehaviour {

	public int time;
	public int scene;

	// Use this for initialization
	void Start () {
		// Loads build index 1 once time seconds have passed.
		Invoke ("Switch", time);
	}

	void Switch()
	{
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
