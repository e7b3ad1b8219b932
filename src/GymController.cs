/*
 * Holds gym exercise positions and an animator; its Start is empty.
 */
using UnityEngine;

public class GymController : MonoBehaviour
{
    private Transform playerCurrentPosition;
    public Transform[] exercisePositions;
    public Animator animator;

    void Start()
    {
    }
}
