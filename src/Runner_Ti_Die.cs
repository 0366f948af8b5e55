/*
 * Pushes a runner horizontally at speed every frame while keeping its vertical velocity. Entering
 * a Finish-tagged trigger sets the Die animation, and 1.2 seconds later the velocity is zeroed and
 * the push stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Runner_Ti_Die : MonoBehaviour
{
    public Rigidbody2D rb;
    private bool RUN = true;
    public int speed;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        if (RUN)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
         
        
    }
    
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            GetComponent<Animator>().SetBool("Die", true);
            StartCoroutine(CanMoveSlow());
        }
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(1.2f);
        rb.velocity = new Vector2(0, 0);
        RUN = false;

    } 
}
