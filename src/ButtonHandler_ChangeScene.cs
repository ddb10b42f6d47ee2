/*
 * Button callback that stores the active scene's name in GlobalVar.gPrevLevel, then loads the
 * scene named in myNewScene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ButtonHandler_ChangeScene : MonoBehaviour
{
    public string myNewScene;
    public void ChangeScene()
    {
        GlobalVar.gPrevLevel = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(myNewScene);
    }
}
