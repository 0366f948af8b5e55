/*
 * Moves right at 8 units per second until kill stops it and destroys the object.
 */
using UnityEngine;

public class BrotherAxe_Back : MonoBehaviour
{

    bool killed;
    public Rigidbody2D rb;
    void Start()
    {
        
    }

    void Update()
    {

         if (!killed) 
         {
             rb.velocity = new Vector2(8f, rb.velocity.y);
         }
    }

     void kill()
    {
            killed = true;
            rb.velocity = new Vector2 (0,0);
            Destroy(gameObject);
    }
}
