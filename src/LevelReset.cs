/*
 * Handles a pointer click on this object by reloading, by its name, the scene at index zero among
 * the currently loaded scenes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Effects;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData data)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
