/*
 * Counts a kill for each blasted bottle, flags success once the kill target is reached, and leaves
 * the particle effect playing.
 */
using UnityEngine;

public class BottleEffectController : MonoBehaviour {
    public GameObject paticleEffect;
    public Transform Pos;



    public void BottleBlast() {

        GlobalConstant.totalKill++;
        paticleEffect.SetActive(true);
        if (GlobalConstant.totalKill >= GlobalConstant.targetKill)
        {
            GlobalConstant.isGameSuccess = true;
        }

        Destroy(paticleEffect, 4);
        // The effect is detached so that destroying this object does not take the effect with it.
        paticleEffect.transform.SetParent(null);

        Destroy(this.gameObject);

    }

}
