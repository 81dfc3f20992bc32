using UnityEngine;

public class columncollide : MonoBehaviour
{

    /// <summary>
    /// Plays its sound on any trigger entry, whatever the tag.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        gameObject.GetComponent<AudioSource>().Play();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
