using UnityEngine;

public class AnimationPlay : MonoBehaviour {

    Animation anim;

	// Use this for initialization
	void Start () {
        // Needs an Animation component on this object. Its default clip plays once, when the
        // object starts.
        anim = GetComponent<Animation>();
        anim.Play();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
