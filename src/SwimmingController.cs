/*
 * Tracks the player in water: touching a collider tagged pool starts a repeating health drain, and
 * leaving it stops the drain and restores gravity, head look and the non-swimming animation.
 * SwimngOnVehicle turns swimming on from outside, and the GlobalConstant flags share this state
 * with other scripts.
 */
using UnityEngine;

public class SwimmingController : MonoBehaviour
{
    public Animator animator;
    bool isSwimming;
    bool defaultFog;
    Color defaultFogColor;
    float defaultFogDensity;
    Material defaultSkybox;
    public Material noSkybox;
    public AudioSource audioSource;
    StatusInGame status;
    bool isRun;
    Vector3 trans;
    public bool isOnSurface;
    float translation;
    public float upRange = 18;
    public float force = 10f;

    void Awake()
    {
        GlobalConstant.isSwmming = false;
        defaultFog = RenderSettings.fog;
        defaultFog = false;
    }
    
    public void SwimngOnVehicle()
    {
        animator.SetBool("isSwimming", true);
        GetComponent<HeadLookController>().enabled = false;
        isSwimming = true; GlobalConstant.isSwmming = true;
    }
    
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "pool" && GlobalConstant.playerHealth >= 0)
        {
            // Called on every physics step while inside; only the first starts the repeating
            // DecreaseHp, so the drain keeps its rate.
            if (!IsInvoking("DecreaseHp"))
            {
                // First tick after 0.2 s, then every 0.1 s, so health falls by 10 per second.
                InvokeRepeating("DecreaseHp", 0.2f, 0.1f);
            }
        }
    }

    void DecreaseHp()
    {
        GlobalConstant.playerHealth = GlobalConstant.playerHealth - 1;
        // The achievement fires when health lands exactly on 1; e.g. from 3 it drops to 2, then 1,
        // and fires there.
        if(GlobalConstant.playerHealth== 1f)
        {
            AchievementUpdater.Instance.Add("DIE BY DROWNING",1f);
        }
    }

    void GameOver()
    {
        GlobalConstant.isGameOver = true;
    }
    
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "pool")
        {
            CancelInvoke("DecreaseHp");
            isSwimming = false; animator.SetBool("isSwimming", false); GetComponent<Rigidbody>().useGravity = true; GlobalConstant.isSwmming = false;
            GetComponent<HeadLookController>().enabled = true;
        }
    }
   
    void Update()
    {
    }
    
}
