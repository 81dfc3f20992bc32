/*
 * Helper that waits until the player's x plus 250 lines up with its own x. It then rides along at
 * player x + 250 until it reaches the endpoint's x, and after that climbs 3 units every physics
 * step. Bullets that touch it are destroyed without harming it.
 */
using UnityEngine;

public class backupduck : MonoBehaviour
{

    public GameObject player;

    public GameObject endpoint;

    private bool following;

    /// <summary>
    /// Set once the endpoint is reached and never cleared, so the climb continues indefinitely and
    /// following cannot restart.
    /// </summary>
    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        following = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bullet")
        {
            Destroy(other.gameObject);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "bullet")
        {
            Destroy(other.gameObject);
        }
    }

    private void FixedUpdate()
    {
        if (following == true)
        {
            // Only x is driven by the player; the duck keeps its own y and z.
            transform.position = new Vector3(player.transform.position.x + 250, transform.position.y, transform.position.z);

            if (transform.position.x < endpoint.transform.position.x + .5 && transform.position.x > endpoint.transform.position.x - .5)
            {
                following = false;
                activated = true;
            }
        }

        if (following == false && activated == false)
        {
            // Uses a 0.5 window on each side. For example, a duck at x = 1000 starts following
            // when player x is between 749.5 and 750.5.
            if (player.transform.position.x + 250 < transform.position.x + .5 && player.transform.position.x + 250 > transform.position.x - .5)
            {
                following = true;
            }
        }

        if (following == false && activated == true)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        }

    }
}
