/*
 * Belt segment pushed along its own right axis by speed × 25 each physics step. When it touches
 * the end object it jumps back to the start object's position, so the segments loop.
 */
using UnityEngine;

public class conveyorbelt : MonoBehaviour
{

    public float speed;

    public GameObject end;

    public GameObject start;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == end)
        {
            gameObject.transform.position = start.transform.position;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        // For example, speed 0.1 moves the segment 2.5 units per step along transform.right.
        transform.position = new Vector3(transform.position.x + transform.right.x*speed*25, transform.position.y + transform.right.y * speed * 25, transform.position.z + transform.right.z * speed * 25);;
    }
}
