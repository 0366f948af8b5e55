using UnityEngine;

public class Ventilator_Rotation : MonoBehaviour
{
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates 5 degrees per frame, so the speed depends on the frame rate.
        rb.transform.Rotate(new Vector3(0, 0, 5));
    }
}
