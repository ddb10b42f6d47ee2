/*
 * Scrolls the material's _MainTex offset along myXAnim and myYAnim, with the offset going from
 * zero back to zero every 1/mySpeed seconds.
 */
using UnityEngine;

public class AnimateTexture_Scroll : MonoBehaviour
{
    public Material myMaterial;
    public int myXAnim = 1;
    public int myYAnim = 1;
    public float mySpeed = 0.1f;
    private float myTimer;

    void Start()
    {
        
    }

    
    void Update()
    {
        if (myTimer * mySpeed < 1)
        {
            myTimer += Time.deltaTime;
        }
        // With mySpeed 0.1 the timer wraps at 10 seconds, after one full tile of offset when the
        // direction value is 1.
        if (myTimer * mySpeed >= 1)
        {
            myTimer = 0;
        }
        myMaterial.SetTextureOffset("_MainTex", new Vector2(myTimer * myXAnim * mySpeed, myTimer * myYAnim * mySpeed));
    }
}
