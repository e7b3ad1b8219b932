using UnityEngine;
using UnityEngine.UI;

public class FadeInFadeOut : MonoBehaviour {
public Image whiteScreen;
public GameObject controller;
	// Use this for initialization
	void Start () {
		FadeOut();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void FadeIn()
	{
	   // The duration scales with the frame time, e.g. 30 * 0.016 s gives about 0.5 s at 60 fps.
	   whiteScreen.CrossFadeAlpha(1,30 * Time.deltaTime, false);
	   Invoke("FadeOut",3);
	}
	
	public void FadeOut()
	{
		// Takes the overlay to alpha 0 over 5 seconds; CrossFadeAlpha fades the drawn colour
		// without changing the Image's own alpha.
		whiteScreen.CrossFadeAlpha(0,5, false);
	}
}
