/*
 * Drives the player's bullet along its negative up axis at 200 units per second, and removes it
 * after 200 physics steps or on hitting a lethal-tagged or untagged collider.
 */
using UnityEngine;

public class bulletmove : MonoBehaviour {

    float speed;
    int count;

	// Use this for initialization
	void Start () {
        speed = -200f;
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "killer" || other.tag == "water" || other.tag == "eagleend" || other.tag == "Untagged")
        {
            Destroy(gameObject);
        }
    }

    void FixedUpdate () {
        count += 1;
        GetComponent<Rigidbody>().velocity = new Vector3(transform.up.x * speed, transform.up.y * speed, transform.up.z * speed);
        if (count > 200) {
            Destroy(gameObject);
        }
    }
}
