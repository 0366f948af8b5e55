/*
 * Runs left at 13 units per second and is destroyed on touching a Respawn-tagged trigger; Start
 * flips it once, so it faces 180°.
 */
using UnityEngine;

public class BrotherFront : MonoBehaviour
{
     public Rigidbody2D rb;

     bool FacingRight = true;
    void Start()
    {

        Flip();
    }

    void Update()
    {
         rb.velocity = new Vector2(-13f, rb.velocity.y);
       
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Respawn")) 
            {
                Destroy(gameObject);
            }
    }

    public void Flip() 
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }
}
