using UnityEngine;

public class DEAD_SELFIE : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed = 80;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The downward speed is reset every frame, overriding gravity; x is left as it is.
        rb.velocity = new Vector2(rb.velocity.x, -1 * speed);
        
    }
}
