using UnityEngine;

/// <summary>
/// Fires a missile every 151 physics steps while the player is within 200 units.
/// </summary>
public class duckyshoot : MonoBehaviour
{ 
	public GameObject missile; 
	public GameObject player; 
	int count; 
	// Start is called before the first frame update 
	void Start() 
	{ 
		// Starting above the threshold means the first missile goes off on the first step the
		// player is in range.
		count = 151;
	}
	
	// Update is called once per frame 
	void Update() 
	{ 
	}
	
	void FixedUpdate() 
	{ 
		if (player != null && Vector3.Distance(transform.position,player.transform.position)<200)
		{ 
			count ++;
			if (count > 150) 
			{ 
				Instantiate(missile, transform.position, transform.rotation); 
				count = 0; 
			} 
			
		} 
	}
}
