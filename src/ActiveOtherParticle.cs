using UnityEngine;

public class ActiveOtherParticle : MonoBehaviour {
	public GameObject Obj;
	// Use this for initialization
	void Start () {
        // Obj turns on 0.3 s after this object starts.
        Invoke("ActiveOther",0.3f);
	}
    void ActiveOther(){
        Obj.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
