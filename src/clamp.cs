using UnityEngine;

public class clamp : MonoBehaviour
{

    public float speed;

    private void OnTriggerEnter(Collider other)
    {
        // Hitting a killer-tagged collider reverses the clamp's direction along local z.
        if(other.gameObject.tag == "killer")
        {
            speed = -speed;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        transform.Translate( 0, 0, speed);
    }
}
