/*
 * Appends the next myText entry to myUIText every myTimeLimit seconds until all entries are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddTextEveryX : MonoBehaviour
{
    private float myTimer;
    public float myTimeLimit = 1f;
    [TextArea]
    public string[] myText;
    public Text myUIText;
    private int myTextCounter = 0;

    void Update()
    {
        myTimer += Time.deltaTime;
        if (myTimer >= myTimeLimit && myTextCounter <= myText.Length - 1)
        {
            myUIText.text += myText[myTextCounter];
            myTextCounter++;
            // Resetting to zero drops any overshoot past the limit.
            myTimer = 0;
        }
    }
}
