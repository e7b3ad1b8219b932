/*
 * Acts as a trigger for either the player-tagged object or an AIVehicle with Player status. It
 * activates activePart and nextPoint, deactivates deactivePart, then disables its own object so it
 * stops triggering.
 */
using UnityEngine;

public class SceneHandler : MonoBehaviour {
    public GameObject activePart;
    public GameObject deactivePart;
    public GameObject nextPoint;
    AIVehicle aiVehicle;

    // Use this for initialization
    void Start() {
    }

    private void OnTriggerEnter(Collider other) {
        aiVehicle = other.gameObject.GetComponent<AIVehicle>();
        if (other.gameObject.CompareTag("Player") || aiVehicle != null && other.gameObject.GetComponent<AIVehicle>().vehicleStatus == VehicleStatus.Player) {
            activePart.SetActive(true);
            deactivePart.SetActive(false);
            nextPoint.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
