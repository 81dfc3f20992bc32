/*
 * Turret that turns to face the player each physics step and fires the missile prefab every 151
 * steps. The missile starts at the turret's position and rotation, so it leaves aimed at the
 * player. A bullet, on entry or while still overlapping, destroys both objects with an explosion.
 */
using UnityEngine;

public class cannon : MonoBehaviour
{

    public GameObject player;

    public GameObject splosion;

    public GameObject missile;

    private int count;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "bullet")
        {
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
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

    private void FixedUpdate()
    {
        if (player != null)
        {
            // If the player is gone, the turret keeps its last rotation but goes on firing.
            Vector3 relativePos = player.transform.position - transform.position;

            // the second argument, upwards, defaults to Vector3.up
            Quaternion rotation = Quaternion.LookRotation(relativePos);
            transform.rotation = rotation;
        }

        count = count + 1;

        // The counter must reach 151 before firing and then restarts at 0, so shots are 151 steps
        // apart.
        if (count > 150)
        {
            Instantiate(missile, transform.position, transform.rotation);
            count = 0;
        }

    }
}
