/*
 * Recolors a Renderer's material or, failing that, a Light on the same object. The three channel
 * setters change one RGB component and keep the rest, and a pointer click picks a random opaque
 * color. When both components exist, only the Renderer is touched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{

    void OnEnable()
    {
    }

    public void SetRed(float value)
    {
        OnValueChanged(value, 0);
    }
    public void SetGreen(float value)
    {
        OnValueChanged(value, 1);
    }
    public void SetBlue(float value)
    {
        OnValueChanged(value, 2);
    }

    /// <summary>
    /// Reads the current color, overwrites one component by index (0 red, 1 green, 2 blue) and
    /// writes it back; with neither component present nothing is written.
    /// </summary>
    public void OnValueChanged(float value, int channel)
    {
        Color color = Color.white;
        if (GetComponent<Renderer>() != null)
        {
            color = GetComponent<Renderer>().material.color;
        }
        else if (GetComponent<Light>() != null)
        {
            color = GetComponent<Light>().color;
        }

        color[channel] = value;

        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = color;
        }
        else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = color;
        }
    }

    public void OnPointerClick(PointerEventData data)
    {
        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1);

        }
        else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1);
        }
    }
}
