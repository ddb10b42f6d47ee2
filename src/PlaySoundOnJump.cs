/*
 * Plays myAudioSource when W or the up arrow is pressed; pressing both in one frame calls Play
 * twice.
 */
using UnityEngine;

public class PlaySoundOnJump : MonoBehaviour
{
    public AudioSource myAudioSource;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.W))
        {
            myAudioSource.Play();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myAudioSource.Play();
        }
    }
}
