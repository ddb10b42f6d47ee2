/*
 * At Start, runs a coroutine that yields on the DoodleAnimator's PlayAndPauseAt(0, -1) result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DoodleStudio95;

public class Animation_PlayOnce : MonoBehaviour
{
    public DoodleAnimator animator;

    void Start()
    {
        StartCoroutine(PlayAnimOnce());
    }

    IEnumerator PlayAnimOnce()
    {
        yield return animator.PlayAndPauseAt(0, -1);
    }
   
}
