/*
 * Turns an arrow object to face a target every frame, unless game mode 3 is active, and shows or
 * hides a bag object on request.
 */
using UnityEngine;

public class ArrowManager : MonoBehaviour
{
    public Transform target;
    public GameObject arrow;
    public GameObject bag;
    private Vector3 targetDir;
    private Vector3 newDir;
    private float step;
    private float speed = 200f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // In mode 3 the component disables itself, so the arrow stops turning until it is enabled
        // again.
        if (GlobalConstant.Mode == 3)
        {
            this.enabled = false;
            return;
        }
        targetDir = target.position - arrow.transform.position;
        // 200 radians per second is about 3.3 radians (191 degrees) per frame at 60 fps, so the
        // arrow in effect snaps to the target.
        step = speed * Time.deltaTime;
        newDir = Vector3.RotateTowards(arrow.transform.forward, targetDir, step, 0.0f);
        arrow.transform.rotation = Quaternion.LookRotation(newDir);
    }

    public void BagOn() { 
        bag.SetActive(true);
    }
    public void BagOf() { 
        bag.SetActive(false);
    }
}
