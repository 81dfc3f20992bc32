using UnityEngine;

public class duckyaim : MonoBehaviour
{

    public GameObject player;
       
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Turns to face the player every step, and does nothing once the player is gone.
    /// </summary>
    private void FixedUpdate()
    {
        if (player != null)
        {
            Vector3 relativePos = player.transform.position - transform.position;

            // the second argument, upwards, defaults to Vector3.up
            Quaternion rotation = Quaternion.LookRotation(relativePos);
            transform.rotation = rotation;
        }
    }
}
