/*
 * Creates one instance of the menuUI prefab when this object awakens.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;

    GameObject m_Go;
    // Use this for initialization
    void Awake()
    {

        if (m_Go == null)
            m_Go = Instantiate(menuUI);
    }
}
