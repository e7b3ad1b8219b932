using UnityEngine;

public class BikeRiderDeathController : MonoBehaviour
{
    public StatusInGame status;
    public bool isDead;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // isDead works only once: setting it zeroes hp on the next frame and then clears itself.
        if (isDead)
        {
            isDead = false;
            status.hp = 0;
        }

    }
}
