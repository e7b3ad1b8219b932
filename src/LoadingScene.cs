/*
 * Waits one second after start, then asynchronously loads the scene matching GlobalConstant.Mode;
 * a mode value with no case loads nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoked by name, so renaming LoadScene stops the load without a compile error.
        Invoke("LoadScene", 1);
    }

    void LoadScene()
    {
        switch (GlobalConstant.Mode)
        {

            case 1: // chasing mode
                SceneManager.LoadSceneAsync("Chasing");
                break;
            case 2:
                SceneManager.LoadSceneAsync("MegaRamp");
                break;
            case 3:
                SceneManager.LoadSceneAsync("OpenShooting");
                break;
            case 4: // Racing mode
                SceneManager.LoadSceneAsync("Racing");
                break;
            case 5:
                SceneManager.LoadSceneAsync("");
                break;
            case 6: // Open world(Free Roam) mode
                SceneManager.LoadSceneAsync("OpenWorld");
                break;
            case 7:
                SceneManager.LoadSceneAsync("StuntMode");
                break;
        }
    }
}
