/*
 * Projectile that grows 1% in every dimension each physics step and is destroyed when it enters a
 * killer trigger.
 */
using UnityEngine;

public class bulletgrow : MonoBehaviour
{
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "killer")
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        // Growth compounds, so after 70 steps the scale is about 1.01^70 ≈ 2.0 times the starting
        // size.
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 1.01f, gameObject.transform.localScale.y*1.01f, gameObject.transform.localScale.z*1.01f);
    }
}
