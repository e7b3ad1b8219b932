using UnityEngine;

public class SceneSwitch_GT : MonoBehaviour {

	public int time;
	public int scene;

	// Use this for initialization
	void Start () {
		// Loads the build index in scene once time seconds have passed.
		Invoke ("Switch", time);
	}

	void Switch()
	{
		Application.LoadLevel (scene);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
