/*
 * Column held fully frozen until the player comes within 450 units. It is then released to move
 * under physics while still unable to tip about X or Z.
 */
using UnityEngine;

public class collapscolumn : MonoBehaviour
{

    public GameObject player;

    private Rigidbody rig;

    // Start is called before the first frame update
    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody>();

        rig.constraints = RigidbodyConstraints.FreezeAll;
    }

    void FixedUpdate()
    {
        if (Vector3.Distance(transform.position, player.transform.position) < 450f)
        {
            rig.freezeRotation = false;
            rig.constraints = RigidbodyConstraints.None;
            // This assignment replaces the mask, so the freezeRotation and None lines above have
            // no lasting effect. The final mask freezes only X and Z rotation, and it is reapplied
            // every step while in range.
            rig.constraints = RigidbodyConstraints.FreezeRotationX;
            rig.constraints |= RigidbodyConstraints.FreezeRotationZ;


        }
    }
}
