using UnityEngine;

/// <summary>
/// Each step the object's x follows the gun's x, while y and z keep moving on their own.
/// </summary>
public class followbullet : MonoBehaviour 
{ 
	public GameObject gun; 
	// Start is called before the first frame update 
	void Start() 
	{ 
	}
	
	void FixedUpdate() 
	{ 
		transform.position = new Vector3(gun.transform.position.x, transform.position.y, transform.position.z); 
	}
}
