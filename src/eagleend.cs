using UnityEngine;

/// <summary>
/// Sets state to 1 on the bossone component of any trigger tagged "eagleend" that it enters.
/// </summary>
public class eagleend : MonoBehaviour 
{ 
	void OnTriggerEnter(Collider other) 
	{ 
		if (other.tag == "eagleend")
		{ 
			other.gameObject.GetComponent<bossone>().state = bossone.eagleend;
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
