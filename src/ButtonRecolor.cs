/*
 * Sets the Button's normal and highlighted tint to white when enabled, then to gray on every
 * Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonRecolor : MonoBehaviour
{
    
    private void OnEnable()
    {
        Button myButton = GetComponent<Button>();
        ColorBlock colorCombi = myButton.colors;

        colorCombi.normalColor = Color.white;
        colorCombi.highlightedColor = Color.white;
        // ColorBlock is a struct, so the edited copy must be assigned back to take effect.
        myButton.colors = colorCombi;

    }

    /// <summary>
    /// Because Update follows OnEnable, gray replaces the white from the first frame on.
    /// </summary>
    private void Update()
    {
        Button myButton = GetComponent<Button>();
        ColorBlock colorCombi = myButton.colors;

        colorCombi.normalColor = Color.gray;
        colorCombi.highlightedColor = Color.gray;
        myButton.colors = colorCombi;
    }
}
