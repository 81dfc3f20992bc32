using UnityEngine;

public class duckbomb : MonoBehaviour
{

    public GameObject splosion;

    private Rigidbody rb;

    // Set when the bomb blows up, so a contact that comes before the destroy is done does not blow
    // it up again.
    private bool blown;

    private void OnTriggerEnter(Collider other)
    {
        if (blown) return;
        if (other.tag == "bullet")
        {
            blown = true;
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }

        // Killer or water contact also blows the bomb up, but only a bullet gets destroyed along
        // with it.
        if (other.tag == "killer" || other.tag == "water")
        {
            blown = true;
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Repeats both checks for anything that is still overlapping, until the bomb has blown up.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (blown) return;
        if (other.tag == "bullet")
        {
            blown = true;
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }

        if (other.tag == "killer" || other.tag == "water")
        {
            blown = true;
            Instantiate(splosion, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {

        rb = GetComponent<Rigidbody>();

        // Launched once at speed 50 along its facing; after that only physics moves it.
        rb.velocity = gameObject.transform.forward * 50;


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
