/*
 * Enemy that jumps out of the water once. When the player comes within 90 units, FixedUpdate
 * raises it 1.5 units per physics step for 60 steps, then drops it at the same rate until it
 * passes below y = -28 and is destroyed. A bullet trigger, on entry or while still overlapping,
 * spawns the splosion prefab and destroys both objects. Touching a water trigger plays the
 * attached AudioSource.
 */
using UnityEngine;

public class FISH : MonoBehaviour
{

    public GameObject player;

    public GameObject splosion;

    private bool moving;

    /// <summary>
    /// Physics steps since the jump began. It is never reset, and moving never returns to false, so
    /// the fish jumps only once.
    /// </summary>
    private int count;

    private bool up;

    // Start is called before the first frame update
    void Start()
    {
        moving = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bullet")
        {
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }

        if (other.tag == "water")
        {
            GetComponent<AudioSource>().Play();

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

    private void FixedUpdate()
    {
        if (player != null)
        {
            // The jump can start only from rest. The null check lets the fish finish a jump
            // already in progress even if the player object is gone.
            if (Vector3.Distance(transform.position, player.transform.position) < 90f && moving == false && up == false)
            {
                moving = true;
                up = true;
            }
        }

        if (moving == true)
        {
            count = count + 1;

            // Count starts at 0, so steps 1 to 60 rise, for 60 × 1.5 = 90 units in total, and step
            // 61 onward falls.
            if (count > 60)
            {
                up = false;
            }

            if (up == true)
            {
                // Translate works in local space by default, so "up" follows the fish's own
                // rotation.
                transform.Translate(0f, 1.5f, 0f);
            }
            else
            {
                transform.Translate(0f, -1.5f, 0f);

                if (transform.position.y < -28)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

}
