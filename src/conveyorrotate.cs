using UnityEngine;

public class conveyorrotate : MonoBehaviour
{

    public float speed;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void FixedUpdate()
    {
        // Spins speed degrees about local Y every physics step.
        gameObject.transform.Rotate(0, speed, 0);
    }
}
