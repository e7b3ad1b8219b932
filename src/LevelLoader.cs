/*
 * Once LoadScene is called, shows a loading panel and fills its bar by 0.01 each frame, then loads
 * the GamePlay scene and records the first run when the fill reaches 0.8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    private bool isLoading;
    public Image loagingBar;
    public GameObject loadingPannel;
    public UnityEngine.Playables.PlayableDirector timeline;
    public GameObject SkipButton;

    private void OnEnable()
    {
        timeline.Pause();
    }

    public void LoadScene()
    {
        loadingPannel.SetActive(true);
        isLoading = true;
        SkipButton.SetActive(false);
    }

    private void Update()
    {
        if (isLoading)
        {
            // The fill is counted per frame, so it takes about 80 frames from empty, however long
            // those frames are.
            loagingBar.fillAmount += 0.01f;
            if (loagingBar.fillAmount >= 0.8f)
            {
                isLoading = false;
                Application.LoadLevel("GamePlay");
                Data.Instance.SetFirstTimeRun(1);
            }
        }
    }
}
