/*
 * Every 0.2 seconds, rebuilds AllOnObject from the "scene"-tagged objects whose colliders overlap
 * a sphere of radius around areaCenterPoint.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SceneObjectController : MonoBehaviour {
    Collider[] objects;
    public List<GameObject> AllOnObject;
    public Transform areaCenterPoint;
    public float radius = 30f;

    // Start is called before the first frame update
    void Start() {
        StartCoroutine(FindNearestObject());
    }

    public IEnumerator FindNearestObject() {
        while (true) {
            objects = Physics.OverlapSphere(areaCenterPoint.transform.position, radius);
            // An object with several colliders in range appears once per collider.
            AllOnObject = objects.Where(e => e.gameObject.CompareTag("scene")).Select(d => d.gameObject).ToList();
            yield return new WaitForSeconds(0.2f);
        }
    }
}
