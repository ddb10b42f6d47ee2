/*
 * Exposes an integer and the two string arrays TextResponses and TextProgress as fields set in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonHandler_DialogueTree : MonoBehaviour
{
    public int myTextVariable = 0;
    public string[] TextResponses;
    public string[] TextProgress;

    void Start()
    {
    }

    void Update()
    {
    }

    void ProgressText()
    {

    }

    void ChangeText()
    {

    }
}
