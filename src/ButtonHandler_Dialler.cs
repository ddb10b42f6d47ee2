/*
 * Button callback that turns on the phone animation and the second text bubble, writes the two
 * configured strings into the two Text fields, and plays the phone sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonHandler_Dialler : MonoBehaviour
{
    [Multiline(3)] public string myNewText1;
    [Multiline(3)] public string myNewText2;

    public Text myText1;
    public Text myText2;

    public GameObject myText2Bubble;
    public GameObject myPhoneAnim;
    public AudioSource myPhoneSFX;

    public void SetText()
    {
        myPhoneAnim.SetActive(true);
        myText2Bubble.SetActive(true);
        myText1.text = myNewText1;
        myText2.text = myNewText2;
        myPhoneSFX.Play();
    }
}
