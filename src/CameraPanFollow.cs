/*
 * Each FixedUpdate, once the player is at least myMaxDist away, eases this object toward the
 * player's full position with SmoothDamp and a 0.3 second smooth time.
 */
using UnityEngine;

public class CameraPanFollow : MonoBehaviour
{
    public GameObject myPlayer;

    public float myMaxDist = 10f;
    private Vector3 myTargetPos;
    public float mySpeed = 2f;
    private float dist;
    private float myInitialZ;

    void Start()
    {
        myTargetPos = transform.position;
        myInitialZ = myTargetPos.z;
    }

    void FixedUpdate()
    {
        Vector3 point = Camera.main.WorldToScreenPoint(myPlayer.transform.position);

        // All three player coordinates are copied, so the followed position includes the player's
        // depth.
        myTargetPos = new Vector3(myPlayer.transform.position.x, myPlayer.transform.position.y, myPlayer.transform.position.z);
        dist = Vector3.Distance(transform.position, myTargetPos);
        
        if(dist >= myMaxDist)
        {
            // Starting from zero velocity each step keeps any momentum from carrying over between
            // steps.
            Vector3 velocity = Vector3.zero;
            transform.position = Vector3.SmoothDamp(transform.position, myTargetPos, ref velocity, 0.3f);
        }

    }
}
