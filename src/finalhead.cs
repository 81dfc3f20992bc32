/*
 * Moves 500 units along local z for 20 physics steps, then fires bullet from gun every 251 steps
 * and a wasp after 301 or more steps while the player is over 4000 units from weakpoint; once
 * weakpoint is gone, the next scene in build order loads.
 */
using UnityEngine;

public class finalhead : MonoBehaviour
{ 
	int state; 
	int count;
	int waspcount; 
	public GameObject player; 
	public GameObject bullet; 
	public GameObject gun; 
	public GameObject weakpoint; 
	public GameObject green;
	// Start is called before the first frame update 
	void Start() 
	{ 
		state = 1; 
	}
	
	void FixedUpdate() 
	{
		if (weakpoint == null) 
		{ 
			Application.LoadLevel(Application.loadedLevel + 1); 
		} 
		if (state == 1) 
		{ 
			// State 1 covers 10000 units (20 × 500); the step that sets state 2 also runs the
			// state 2 block.
			gameObject.transform.Translate(0,0,500); 
			count++; 
			if (count == 20) 
			{ 
				state = 2;
				count = 0; 
			} 
			
		} 
		if (state == 2)
		{ 
			if (weakpoint == null) 
			{ 
				Application.LoadLevel(Application.loadedLevel + 1); 
			} 
			if (player != null) 
			{ 
				count++;
				waspcount++;
				if (waspcount > 300 && weakpoint != null &&Vector3.Distance(weakpoint.transform.position, player.transform.position)>4000)
				{ 
					GameObject fp = Instantiate(green, gun.transform.position, gun.transform.rotation);
					fp.GetComponent<greenwasp>().player = player; 
					waspcount = 0; 
				} 
				if (count > 250) 
				{ 
					Instantiate(bullet, gun.transform.position, gun.transform.rotation);
					count = 0; 
				} 
			} 
		}
	}
}
