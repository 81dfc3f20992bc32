using UnityEngine;

public class tutorialactivate : MonoBehaviour {

    public GameObject thing;
    void OnTriggerEnter(Collider other)
    {
        // Only the collider tagged Player shows the target object.
        if (other.tag == "Player")
        {
            thing.SetActive(true);
        }
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
