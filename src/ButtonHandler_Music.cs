/*
 * Button callback that sets myAudioSource's clip to the AudioClip passed in and plays it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonHandler_Music : MonoBehaviour
{
    public AudioSource myAudioSource;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void ChangeMusic(AudioClip myNewSong)
    {
        myAudioSource.clip = myNewSong;
        myAudioSource.Play();
    }
}
