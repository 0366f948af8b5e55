/*
 * Pushes the body left at 4 units per second on every frame and keeps its vertical velocity, until
 * kill zeroes the velocity and stops the push.
 */
using UnityEngine;

public class killing_dude : MonoBehaviour
{
    public Rigidbody2D rb;
    bool killed;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!killed)
        {rb.velocity = new Vector2 (-4f, rb.velocity.y);}
    }

    void kill()
    {
        killed = true;
        rb.velocity = new Vector2 (0f, 0f);
    }
}
