/*
 * Button callback that deactivates every object in myCharactersAll, then activates the chosen one
 * and hides the selection screen.
 */
using UnityEngine;
using UnityEngine.Animations;

public class ButtonCharacterChange : MonoBehaviour
{
    public GameObject[] myCharactersAll;
    public GameObject mySelectScreen;
    

    void Start()
    {
    }

    
    void Update()
    {
        
    }

    public void ChangeCharacter(GameObject myNewChar)
    {
        foreach (GameObject go in myCharactersAll)
        {
            go.SetActive(false);
        }
        // This comes after the loop, so the chosen object stays active even when it is in the
        // list.
        myNewChar.SetActive(true);
        mySelectScreen.SetActive(false);

    }
}
