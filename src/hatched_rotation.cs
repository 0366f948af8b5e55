using UnityEngine;

public class hatched_rotation : MonoBehaviour
{

    public Rigidbody2D rb;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates 9 degrees per frame, so the spin speed depends on frame rate.
        rb.transform.Rotate(new Vector3(0f, 0f, 9f));
        // Keeps the vertical velocity so gravity still applies.
        rb.velocity = new Vector2 (-15f, rb.velocity.y);
    }
}
