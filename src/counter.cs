using UnityEngine;

public class counter : MonoBehaviour
{

    private int count;

    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        count = count + 1;

        // After 3000 physics steps this loads scene index 1.
        if (count > 3000)
        {
            Application.LoadLevel(1);
        }
    }
}
