/*
 * Laser beam. Each physics step it raycasts forward up to 20000 units against every layer,
 * including triggers, and sets DIEHANDER.laserhit when the first hit is tagged Player. It shortens
 * the line to the hit and writes "coll" or "not" to a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class drawlaser : MonoBehaviour
{

    private LineRenderer line;

    private LayerMask mask;

    public Text coll;

    // Start is called before the first frame update
    void Start()
    {
        line = gameObject.GetComponent<LineRenderer>();

        line.SetPosition(1, new Vector3(0, 0, 2000));

        mask = LayerMask.GetMask(
            "Default");
    }

    private void FixedUpdate()
    {
        RaycastHit _hit;

        if (Physics.Raycast(transform.position, transform.forward, out _hit, 20000f, ~0, QueryTriggerInteraction.Collide))
        {
            if (_hit.collider.gameObject.tag == "Player")
            {
                // This script only ever sets the flag to true.
                DIEHANDER.laserhit = true;
            }
            
            // Measured to the hit object's transform position, not to _hit.point, so the beam ends
            // at the object's pivot rather than its surface.
            float hitdistance = (Vector3.Distance(transform.position, _hit.collider.gameObject.transform.position))/87.95f;

            line.SetPosition(1, new Vector3(0, 0, hitdistance));

            coll.text = "coll";
        }
        else
        {
            line.SetPosition(1, new Vector3(0, 0, 20000f));
            coll.text = "not";
        }
    }
}
