/*
 * Destroys this object and the touching "bullet" object, leaving a splosion copy at its spot.
 */
using UnityEngine;

public class duckydie : MonoBehaviour
{
	public GameObject splosion; 
	void OnTriggerEnter(Collider other) 
	{ 
		if (other.tag == "bullet")
		{ 
			Instantiate(splosion, transform.position, transform.rotation); 
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Applies the same handling on every physics step of an ongoing overlap, not only on first
	/// contact.
	/// </summary>
	void OnTriggerStay(Collider other) 
	{ 
		if (other.tag == "bullet")
		{ 
			Instantiate(splosion, transform.position, transform.rotation); 
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
	
	void Start() 
	{ 
	}
	
	// Update is called once per frame 
	void Update() 
	{ 
	}
}
