using UnityEngine;

public class totorialdeactivate : MonoBehaviour {

    public GameObject thing;
    void OnTriggerEnter(Collider other)
    {
        // Only the collider tagged Player hides the target object.
        if (other.tag == "Player")
        {
            thing.SetActive(false);
        }
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
