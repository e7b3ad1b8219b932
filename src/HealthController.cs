/*
 * Tracks the player's health through the shared GlobalConstant.playerHealth, which enemy hits here
 * and other code can change, and turns it into a death once it reaches zero. Update copies the
 * shared value into HP each frame and runs the death steps once, guarded by isDead. Triggers cost
 * a point on enemy hits, refill health from bags, pay random coins from money pickups and set the
 * gun-shop flag while the player stands in a shop zone.
 */
using HWRWeaponSystem;
using UnityEngine;

public class HealthController : MonoBehaviour
{
    private Animator animator;
    private ThirdPersonUserControl controler;
    public float HP = 100;
    public GameObject bloodparticle;
    public Transform particlePos;
    private int[] coins = new int[] { 20, 30, 40 };

    private SoundManger soundManager;
    private bool isDead;
    private bool ishited;


    private void Start()
    {
        animator = GetComponent<Animator>();
        controler = GetComponent<ThirdPersonUserControl>();
        GlobalConstant.playerHealth = HP;
        soundManager = FindObjectOfType<SoundManger>();
        // Overwrites the value set from HP two lines up, so each run starts at 100 whatever HP
        // holds.
        GlobalConstant.playerHealth = 100;
        GlobalConstant.isFastRunnig = false;

    }

    private void PlayerDead()
    {
        AchievementUpdater.Instance.Add("DIE 10 TIME", 1f);
        animator.SetBool("isDead", true);
        controler.enabled = false;
    }


    private void Update()
    {
        HP = GlobalConstant.playerHealth;
        // isDead makes the death steps run once even though health stays at or below zero.
        if (HP <= 0 && !isDead)
        {
            GlobalConstant.isGameOver = true;
            PlayerDead();
            isDead = true;
            GetComponent<HeadLookController>().enabled = false;
            GetComponent<ThirdPersonUserControl>().enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemyfightingOrgan" && GlobalConstant.isEnemyFight)
        {
            soundManager.PlayerHitedSound();

            print("istriggerCall");
            // Each enemy hit costs one point, so 100 hits are needed from full health.
            GlobalConstant.playerHealth--;
            if (WeaponSystem.Pool != null)
            {
                Debug.Log(":::::::::HealthController.OnTriggerEnter:::::::");
                bloodparticle.SetActive(false);
                WeaponSystem.Pool.Instantiate(bloodparticle, particlePos.transform.position,
                    particlePos.transform.rotation, 1f).SetActive(false);
            }
        }

        // A bag is used up only when health is below 100.
        if (other.gameObject.tag == "healthBag" && GlobalConstant.playerHealth < 100)
        {
            GlobalConstant.playerHealth = 100;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "money")
        {
            int Money = Data.Instance.GetCoins();
            // Random.Range with integers excludes the upper bound, so the index is 0 to 2 and the
            // gain is 20, 30 or 40.
            Money += coins[Random.Range(0, coins.Length)];
            Data.Instance.SetCoins(Money);

            GameUI.Instance.panels.money.text = Data.Instance.GetCoins() + "";

            Destroy(other.gameObject);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "GunShopingPoint")
        {
            GlobalConstant.isOnGunShopingPoint = true;
        }
    }

    /// <summary>
    /// Leaving any trigger clears the flag, not only a shop zone.
    /// </summary>
    private void OnTriggerExit()
    {
        GlobalConstant.isOnGunShopingPoint = false;
    }

    private void RecoverPlayer()
    {
        animator.enabled = true;
        GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<ThirdPersonCharacter>().enabled = true;
        GetComponent<ThirdPersonUserControl>().enabled = true;
    }
}
