/*
 * Moves an enemy projectile by a fixed local-space step each physics step, and removes it on
 * touching a killer-tagged collider or after 4000 steps.
 */
using UnityEngine;

public class baddiebullet : MonoBehaviour {

    public float xspeed;
    public float yspeed;
    public float zspeed;
    int count;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "killer")
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        count += 1;
        if (count > 4000) {
            Destroy(gameObject);
        }
        transform.Translate(xspeed, yspeed, zspeed);
	}
}
