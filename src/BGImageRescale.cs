/*
 * At Start, sizes the child named "Image" to the screen's pixel width and height.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGImageRescale : MonoBehaviour
{
    void Start()
    {
        int width = Screen.width;
        int height = Screen.height;
        transform.Find("Image").gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(width, height);
    }
}
