/*
 * Cycles the material's main texture through myTextures, showing each one for mySpeed seconds and
 * wrapping back to the first after the last.
 */
using UnityEngine;

public class AnimateTextureArray : MonoBehaviour
{
    public Material myMaterial;
    public Texture2D[] myTextures;
    public float mySpeed = 0.3f;
    private float myTimer;
    private int myCurrentTexture;

    void Start()
    {
        
    }

    
    void Update()
    {
        myTimer += Time.deltaTime;
        if(myTimer >= mySpeed && myCurrentTexture < myTextures.Length - 1)
        {
            myCurrentTexture++;
            myMaterial.mainTexture = myTextures[myCurrentTexture];
            myTimer = 0;
        }
        // This runs after the advance branch, which zeroes the timer, so the last texture also
        // stays a full interval before wrapping; with one texture only this branch ever runs.
        if (myTimer >= mySpeed && myCurrentTexture >= myTextures.Length - 1)
        {
            myCurrentTexture = 0;
            myMaterial.mainTexture = myTextures[myCurrentTexture];
            myTimer = 0;
        }
    }
}
