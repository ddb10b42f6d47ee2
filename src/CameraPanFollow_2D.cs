/*
 * Each FixedUpdate, once the player is at least myMaxDist away, eases this object toward the
 * player's x and y with SmoothDamp, using mySpeed as the smooth time.
 */
using UnityEngine;

public class CameraPanFollow_2D : MonoBehaviour
{
    public GameObject myPlayer;
    public Camera myCamera;

    public float myMaxDist = 10f;
    private Vector3 myTargetPos;
    public float mySpeed = 2f;
    private float dist;
    private float myInitialZ;

    void Start()
    {
        myTargetPos = transform.position;
        // The starting depth is kept so following in 2D never changes z.
        myInitialZ = myTargetPos.z;
    }

    void FixedUpdate()
    {
        Vector3 point = myCamera.WorldToScreenPoint(myPlayer.transform.position);
        myTargetPos = new Vector3(myPlayer.transform.position.x, myPlayer.transform.position.y, myInitialZ);
        dist = Vector3.Distance(transform.position, myTargetPos);
        
        if(dist >= myMaxDist)
        {
            // Zero velocity each step means no momentum carries over between steps.
            Vector3 velocity = Vector3.zero;
            transform.position = Vector3.SmoothDamp(transform.position, myTargetPos, ref velocity, mySpeed);
        }
    }
}
