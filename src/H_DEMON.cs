/*
 * Moves a demon left at 6 units per second until Jumped stops it, and a Player-tagged collider
 * entering its trigger starts the jump animation. Light_Out turns off the cop controller, lamps
 * and red light, plays the dead sound and stops the drums on the back music, and sets the public
 * KillisDone flag three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class H_DEMON : MonoBehaviour
{
   private bool isJumped;

   public GameObject RED_LIGHT;
   public GameObject cOP_CONTROLLER;
   public GameObject LAMPS;
   
   public UNSOLVED_BACK_MUSIC bACK_MUSIC;
    public bool KillisDone;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!isJumped)
        {
            // Keeps the vertical velocity so gravity still acts while the horizontal speed is
            // forced.
            GetComponent<Rigidbody2D>().velocity=new Vector2(-6f, GetComponent<Rigidbody2D>().velocity.y);
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if ( TalkInfo.CompareTag("Player"))
        {
            GetComponent<Animator>().SetBool("Jump", true);
        }
    }

    private void Jumped()
    {
        isJumped = true;
        // Sets isJumped first so that Update stops overwriting the zero velocity set here.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
    }

    private void Light_Out()
    {
        cOP_CONTROLLER.SetActive(false);
        LAMPS.SetActive(false);
        RED_LIGHT.SetActive(false);
        bACK_MUSIC.GOOD_MEET_DEAD.Play();
        bACK_MUSIC.OHARA_DRUMS.Stop();
        StartCoroutine(DealisDine());
    }

    IEnumerator DealisDine()
    {
        yield return new WaitForSeconds(3f);
        KillisDone = true;
    }
}
