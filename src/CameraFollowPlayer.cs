/*
 * In FixedUpdate, once the player is farther than myDistance, eases this object toward the
 * player's x and z while holding y at myCamPosition's height; Awake records the starting offset to
 * the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class CameraFollowPlayer : MonoBehaviour
{
    public float myDistance = 10f;
    public float myMaxDistance = 20f;
    public float myCameraSpeed = 0.3f;
    public float myMaxCameraSpeed = 0.1f;

    public Transform myPlayerPosition;
    public Transform myCamPosition;
    private Vector3 myRelativePosition;

    void Awake()
    {
        myRelativePosition = transform.position - myPlayerPosition.position;
    }

    void FixedUpdate()
    {
        // A fresh zero velocity each step means SmoothDamp carries no speed between steps, so
        // every step starts from rest.
        Vector3 velocity = Vector3.zero;
        if (Vector3.Distance(myPlayerPosition.position, transform.position) > myDistance)
        {
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(myPlayerPosition.position.x, myCamPosition.position.y, myPlayerPosition.position.z), ref velocity, myCameraSpeed);

        }
    }
}
