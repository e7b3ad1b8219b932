/*
 * Exposes public methods that fire named Animator triggers for turns, landing, idle and running,
 * and one that hands control over to other objects.
 */
using UnityEngine;

public class CharacterStuntControl : MonoBehaviour {

    [SerializeField]
    Animator anim;

    [SerializeField]
    GameObject[] other;

    [SerializeField]
    GameObject particle;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void RightTurn()
    {
        anim.SetTrigger("RightTurn");
    }

    public void RightTurnOff()
    {
        anim.SetTrigger("RightTurnOff");
    }

    /// <summary>
    /// The particle object is switched off before the Land trigger fires.
    /// </summary>
    public void Land()
    {
        particle.SetActive(false);
        anim.SetTrigger("Land");
    }

    public void Idle()
    {
        anim.SetTrigger("Idle");
    }

    public void Run()
    {
        anim.SetTrigger("Run");
    }

    /// <summary>
    /// Activates each object in other and deactivates this one; with an empty array neither
    /// happens.
    /// </summary>
    public void ActiveOther()
    {
        for (int i = 0; i < other.Length; i++)
        {
            other[i].SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
