using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public int speed=5;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Turns about local Y at speed degrees per second; at 5, one full turn takes 72 s.
        transform.Rotate(0, Time.deltaTime * speed, 0);

    }
}
