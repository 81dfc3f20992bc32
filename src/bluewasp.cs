/*
 * Enemy that, while the player is within 500 units, faces the player and flies at it, weaving from
 * side to side. Its velocity is 50 forward plus 15 sideways, and the sideways sign flips every 201
 * steps. Out of range it stops. A bullet destroys both wasp and bullet, and touching the player
 * destroys only the wasp; both spawn the splosion prefab.
 */
using UnityEngine;

public class bluewasp : MonoBehaviour
{

    public GameObject splosion;

    public GameObject player;

    private float lateralspeed;

    /// <summary>
    /// Physics steps since the sideways direction last flipped.
    /// </summary>
    private int lateralcount;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bullet")
        {
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }

        if (other.tag == "Player")
        {
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "bullet")
        {
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        lateralcount = 0;
        lateralspeed = 15;
    }

    void FixedUpdate()
    {
        if (player != null)
        {
            if (Vector3.Distance(player.transform.position, this.transform.position) < 500f)
            {
                Vector3 relativePos = player.transform.position - transform.position;

                // the second argument, upwards, defaults to Vector3.up
                Quaternion rotation = Quaternion.LookRotation(relativePos);
                transform.rotation = rotation;
                // Velocity is overwritten every step, so knockback or other forces don't persist.
                // The forward and right axes come from the rotation set just above.
                GetComponent<Rigidbody>().velocity = transform.forward * 50 + transform.right * lateralspeed;

                lateralcount = lateralcount + 1;

                // The counter must reach 201 before flipping, so each sideways direction lasts 201
                // steps.
                if (lateralcount > 200)
                {
                    lateralspeed = -lateralspeed;
                    lateralcount = 0;
                }
            }
            else
            {
                // Reached only while the player exists. If the player is destroyed, the outer
                // check fails and the wasp keeps its last velocity.
                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
    }
}
