/*
 * Moves speed units along local y each physics step; a teleport trigger resets its y to spawn's
 * height, keeping x and z.
 */
using UnityEngine;

public class fallcube : MonoBehaviour 
{ 
	public float speed; 
	public GameObject spawn;
	void OnTriggerEnter(Collider other) 
	{ 
		if (other.tag == "teleport")
		{ 
			gameObject.transform.position = new Vector3(transform.position.x, spawn.transform.position.y, transform.position.z); 
		}
	}
	
	void Start() 
	{ 
	}
	void FixedUpdate() 
	{ 
		transform.Translate(0, speed, 0);
	}
}
