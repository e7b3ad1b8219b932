/*
 * On enable, picks a random whole-number blend value from 0 to 3 for the Animator and optionally
 * snaps to a fixed position.
 */
using UnityEngine;

public class AnimController : MonoBehaviour {

    [SerializeField]
    float blendNbr;
    [SerializeField]
    Transform fixedPosition;

	

    void OnEnable () {
        blendNbr = Random.Range(0,4);
        GetComponent<Animator>().SetFloat("Blend", blendNbr);
        if (fixedPosition)
        {
            transform.position = fixedPosition.position;
        }
    }
}
