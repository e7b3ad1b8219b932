using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;            // Array of the three different cameras in the example scene.
    public UnityEngine.UI.Text text;

    int m_CurrentActiveObject;              // Keep track of which camera is currently active so we can turn it off.


    void OnEnable()
    {
        // Set the UI to display the current camera name.
        text.text = objects[m_CurrentActiveObject].name;
    }


    public void NextCamera()
    {
        // Increment the active camera number.
        int nextActiveObject = m_CurrentActiveObject + 1 < objects.Length ? m_CurrentActiveObject + 1 : 0;

        // set the appropriate camera to active based on the value of nextActiveObject.
        for(int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextActiveObject);
        }

        m_CurrentActiveObject = nextActiveObject;

        // Set the UI to display the current camera name.
        text.text = objects[m_CurrentActiveObject].name;
    }

}
