/*
 * Runs a race-start countdown. Countdown updates CounterText once per second. StartGame then
 * enables the AI cars and shows GO. Half a second later, Go plays the sound, hides the text and
 * releases the main player's Rigidbody.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaceStartCounter : MonoBehaviour {
    public Text CounterText;
    public AIVehicle[] aiCars;
    public AudioSource goSound;
    public float timeCounter = 3;

    // Start is called before the first frame update
    void Start() {
        StartCoroutine(Countdown(3));
    }


    IEnumerator Countdown(int seconds) {
        timeCounter = seconds;
        while (timeCounter > 0) {
            yield return new WaitForSeconds(1.0f);
            timeCounter--;

            // The last tick writes 0, but StartGame overwrites it with GO in the same frame.
            CounterText.text = timeCounter + string.Empty;
        }

        StartGame();
    }

    void StartGame() {
        for (int i = 0; i < aiCars.Length; i++) {
            aiCars[i].enabled = true;
        }

        CounterText.text = "GO";
        Invoke("Go", .5f);
    }

    void Go() {
        goSound.Play();
        CounterText.enabled = false;

        GameController.Instance.MainPlayer.GetComponent<Rigidbody>().isKinematic = false;
    }
}
