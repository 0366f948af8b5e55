/*
 * Pushes a runner horizontally at speed every frame while keeping its vertical velocity. Entering
 * a Finish-tagged trigger sets the Die animation, and after die_secs seconds the velocity is
 * zeroed and the push stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Runner_Die_On_Plase : MonoBehaviour
{
    public Rigidbody2D rb;
    private bool RUN = true;
    public int speed;

    public float die_secs;
    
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
        // Until this wait ends, the runner keeps moving while its death animation plays.
        yield return new WaitForSeconds(die_secs);
        rb.velocity = new Vector2(0, 0);
        RUN = false;

    } 
}
