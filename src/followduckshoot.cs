using UnityEngine;

/// <summary>
/// Works like duckyshoot, but fires every 51 steps. Each missile is linked back to this shooter so
/// that it tracks the shooter's x position.
/// </summary>
public class followduckshoot : MonoBehaviour
{ 
	public GameObject missile; 
	public GameObject player; 
	int count; 
	// Start is called before the first frame update 
	void Start() 
	{ 
		// Starts above the threshold so the first missile fires as soon as the player is in range.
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
			if (count > 50) 
			{ 
				Instantiate(missile, transform.position, transform.rotation).GetComponent<followbullet>().gun = gameObject; 
				count = 0; 
			} 
			
		} 
	}
}
