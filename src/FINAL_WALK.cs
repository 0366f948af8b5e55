using UnityEngine;

public class FINAL_WALK : MonoBehaviour
{
    public Rigidbody2D rb;
    public int speed = 1;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Constant upward speed of 2 * speed, 2 units per second by default.
        rb.velocity = new Vector2(rb.velocity.x, 2 * speed);
    }
}
