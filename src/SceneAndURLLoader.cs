/*
 * Serves UI callbacks: it loads a named scene after switching off the child pause menu, or opens a
 * URL through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Effects;

public class SceneAndURLLoader : MonoBehaviour
{
    PauseMenu m_PauseMenu;
    private void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }
    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }

}
