using UnityEngine;

public class CameraPanFollow : MonoBehaviour
{
    public GameObject myPlayer;

    public float myMaxDist = 10f;
    private Vector3 myInitialPos;
    public float mySpeed = 2f;
    private float dist;
    private float myInitialZ;

    void Start()
    {
        myInitialPos = transform.position;
        myInitialZ = myInitialPos.z;
    }

    void FixedUpdate()
    {
        Vector3 point = Camera.main.WorldToScreenPoint(myPlayer.transform.position);

        // Unlike the target in CameraPanFollow_2D, this one includes the player's z, so depth is
        // followed too.
        myInitialPos = new Vector3(myPlayer.transform.position.x, myPlayer.transform.position.y, myPlayer.transform.position.z);
        dist = Vector3.Distance(transform.position, myInitialPos);
        
        // Moves only once the player is at least myMaxDist away, with a fixed smooth time of 0.3.
        if(dist >= myMaxDist)
        {
            Vector3 velocity = Vector3.zero;
            transform.position = Vector3.SmoothDamp(transform.position, myInitialPos, ref velocity, 0.3f);
        }

    }
}
