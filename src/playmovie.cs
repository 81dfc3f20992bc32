using UnityEngine;
using UnityEngine.UI;

public class playmovie : MonoBehaviour {

    /// <summary>
    /// A file name exposed for setting in the Inspector.
    /// </summary>
    public string file;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
