/*
 * FadeIn starts the fade and schedules FadeOut two seconds later. FadeOut fades back, switches
 * every ObjectOn object on and every ObjectOf object off.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour {
    public FadeInFadeOut fadeInOut;
    public GameObject[] ObjectOn;
    public GameObject[] ObjectOf;
    // Use this for initialization
    void Start() {

    }

    public void FadeIn() {
        fadeInOut.FadeIn();
        Invoke("FadeOut", 2f);
    }

    public void FadeOut() {
        fadeInOut.FadeOut();
        for (int i = 0; i < ObjectOn.Length; i++) {
            ObjectOn[i].SetActive(true);
        }

        for (int i = 0; i < ObjectOf.Length; i++) {
            ObjectOf[i].SetActive(false);
        }
    }
}
