/*
 * Turns to face the player while held still, then, once the player comes within 400 units, keeps
 * that heading and flies straight along it at speed.
 */
using UnityEngine; 
using UnityEngine.UI;

public class eagle : MonoBehaviour 
{ 
	public GameObject splosion; 
	public GameObject player; 
	bool activated; 
	public float speed;
	void OnTriggerEnter(Collider other) 
	{ 
		if (other.tag == "bullet")
		{ 
			Instantiate(splosion, transform.position, transform.rotation); 
			Destroy(other.gameObject);
			Destroy(gameObject);
		} 
		// A killer contact, by trigger or collision, destroys only this object, whereas a bullet
		// is destroyed along with it.
		if (other.tag == "killer")
		{ 
			Instantiate(splosion, transform.position, transform.rotation); 
			Destroy(gameObject);
		} 
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag ==  "killer")
		{ 
			Instantiate(splosion, transform.position, transform.rotation); 
			Destroy(gameObject);
		}
	}
	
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
		activated = false; 
	}
	
	void FixedUpdate() 
	{
		if (player != null )
		{ 
			// The heading is set once, on the first step within 400; after that no branch rotates
			// it again.
			if (Vector3.Distance(transform.position,player.transform.position)<400 && activated == false)
			{ 
				Vector3 newdirection = (player.transform.position-transform.position); 
				transform.rotation = Quaternion.LookRotation(newdirection);
				activated = true;
			}
			else if (activated == false)
			{ 
				// Until activation the rigidbody is held at zero velocity on each step.
				this.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f); 
				Vector3 newdirection = (player.transform.position - transform.position); 
				transform.rotation = Quaternion.LookRotation(newdirection); 
			} 
			if (activated == true)
			{ 
				// Activation and the first push happen in the same step.
				this.GetComponent<Rigidbody>().velocity = transform.forward * speed;
			} 
		}
	}
}
