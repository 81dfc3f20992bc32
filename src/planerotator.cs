/*
 * Follows the plane's position, banks itself from the plane's yaw, and remembers the last
 * checkpoint touched so a reloaded scene starts there. The checkpoint fields are static, so they
 * outlive the level reload done by planecontroller.
 */
using UnityEngine;

public class planerotator : MonoBehaviour {

    public GameObject plane;
    public static Vector3 checkpointpos;
    public static Quaternion checkpointrot;
    public static bool checkpointed;

    // Use this for initialization
    void Start () {
        if (checkpointed)
        {
            transform.position = checkpointpos;
            transform.rotation = checkpointrot;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "checkpoint")
        {
            checkpointed = true;
            checkpointpos = other.gameObject.transform.position;
            checkpointrot = other.gameObject.transform.rotation;
        }
    }

    // Update is called once per frame
    void Update () {
        
	}
    /// <summary>
    /// Rolls about z by four times the plane's local y rotation component each step: a value of 0.5
    /// gives -2 degrees per step.
    /// </summary>
    void FixedUpdate()
    {
        
        transform.position = plane.transform.position;
        plane.transform.position = transform.position;
        if (planecontroller.isalive)
        {
            transform.Rotate(new Vector3(0, 0, -plane.transform.localRotation.y*4));
        }
        
    }
}
