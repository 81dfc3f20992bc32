/*
 * Chases the player object at a fixed speed once it is within 250 units, and blows up when a
 * bullet-tagged collider touches its trigger, spawning the splosion prefab and destroying both
 * objects.
 */
using UnityEngine;

public class homer : MonoBehaviour
{

    public GameObject player;
    private Rigidbody rb;
    public GameObject splosion;

    // Start is called before the first frame update
    void Start()
    {
        // FixedUpdate writes to this cached body, so the object needs a Rigidbody.
        rb = GetComponent<Rigidbody>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bullet")
        {
            Instantiate(splosion, transform.position, transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }    
    }

    /// <summary>
    /// Catches bullets already overlapping when contact began.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "bullet")
        {
            Instantiate(splosion, transform.position, transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
        // The null check stops the homing once player is unset or destroyed.
        if (player != null && Vector3.Distance(transform.position, player.transform.position) < 250 )
        {
            

                Vector3 dir = player.transform.position - transform.position;

               transform.rotation = Quaternion.LookRotation(dir);
                // Velocity is replaced each physics step, so the speed stays at 60 toward the
                // target.
                rb.velocity = transform.forward * 60;

            
        }
    }
}
