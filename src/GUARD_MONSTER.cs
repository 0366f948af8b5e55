/*
 * Drives a guard enemy that walks left at a fixed speed until it either reaches the player or
 * loses its life. Each frame, Update overwrites the rigidbody's horizontal velocity. When the
 * attack zone reports the player, it sets the "ATTAK" animator flag and freezes the player object
 * found by name in Start; if the life component reports death first, it sets "DIE" instead. The
 * private methods carry out the outcomes: die() shuts the guard down with death effects, PreDEAD()
 * and Dead2Time() put the player into its dead state, and the fire trigger starts the burning
 * effects once. ATTAKed and dudeisdead keep the two outcomes apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUARD_MONSTER : MonoBehaviour
{
    /// <summary>
    /// Horizontal speed in units per second; Update negates it, so a positive value moves the guard
    /// toward negative x.
    /// </summary>
    public  float Speed;
 
    public  bool CanMove = true;
    public Enemy_Universe LIFE;
    /// <summary>
    /// Set once the life component reports death; from then on Update no longer starts an attack.
    /// </summary>
    private bool dudeisdead;
    public ParticleSystem DieRED;

    public ParticleSystem DieGAS;
    public ParticleSystem Killer_HELL_GAS;

    public Attacker_Universe ATTAKER;
    /// <summary>
    /// Set when the attack begins; from then on a later loss of life no longer triggers the "DIE"
    /// animation.
    /// </summary>
    private bool ATTAKed;
    public AudioSource GOOD_MEAT;

    public AudioSource Slash;
    public AudioSource Whoo;
    public GameObject ATTAKEER;
    public AudioSource Scream;
    public AudioSource FireScream;
    public AudioSource Burning;


    /// <summary>
    /// Set by die(); it switches on the per-frame scream fade in Update.
    /// </summary>
    private bool dead;
    
    public bool Gas_deaTH;
    private bool FireScreaming;

    public GameObject LIGHT_IN_EYES;
 

    
    
    /// <summary>
    /// Looked up by the exact name "BAM_0" in Start; if no such object exists it stays null and
    /// every player-side call fails.
    /// </summary>
    private GameObject PlayerToKil;
        
 
    // Start is called before the first frame update
    void Start()
    {
        PlayerToKil = GameObject.Find("BAM_0");
    }

    // Update is called once per frame
    void Update()
    {
        
        // Lowers the volume by 0.3 per second, so a scream at 0.9 fades out in about three
        // seconds.
        if (dead && Scream.volume > 0)
        {
            Scream.volume = Scream.volume - 0.3f * Time.deltaTime;
        }
 
        if (CanMove)
        {
            // Keeps the current vertical velocity so gravity and falls still act while the
            // horizontal speed is forced every frame.
            GetComponent<Rigidbody2D>().velocity = new Vector2(-1f * Speed, GetComponent<Rigidbody2D>().velocity.y);
            
            if (ATTAKER.PlayerisHere && !dudeisdead) 
            {
              
              ATTAKed = true;
                GetComponent<Animator>().SetBool("ATTAK", true);
               StartCoroutine(Dead());
              PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;

            }
        }

        // Applies only if no attack has begun; a guard that has already attacked keeps its attack
        // animation even when its life runs out.
        if (LIFE.CharacterisLiveB == false && !ATTAKed)
        {
            dudeisdead = true;
            GetComponent<Animator>().SetBool("DIE", true);
        }
        
        
        
    }

    private void die()
    {
        CanMove = false;
        LIGHT_IN_EYES.SetActive(false);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        GetComponent<BoxCollider2D>().enabled = false;
        // Gas_deaTH adds an extra gas burst; the blood and whoosh play either way.
        if (Gas_deaTH)
        {
            DieGAS.Play();
        }
        DieRED.Play();
        Whoo.Play();
        GetComponent<BoxCollider2D>().enabled = false;
        ATTAKEER.SetActive(false);
        dead = true;
        Killer_HELL_GAS.Stop();
        StartCoroutine(Dead());
    }

    /// <summary>
    /// Waits three seconds of scaled time, then stops the blood particles that die() or Killed()
    /// started.
    /// </summary>
    IEnumerator Dead()
    {
        yield return new WaitForSeconds(3);
        DieRED.Stop();
    }

    /// <summary>
    /// Freezes the guard and switches the animator from attacking to breathing while blood plays.
    /// </summary>
    private void Killed()
    {
        CanMove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        GetComponent<Animator>().SetBool("ATTAK", false);
        GetComponent<Animator>().SetBool("BREATH", true);
        DieRED.Play();
    }

    /// <summary>
    /// Plays the hit sounds, then pushes the player's controller and animator into the dead state:
    /// gas off, aiming and gas animations off, "Dead" on, movement locked, and a gas reload started
    /// on the controller.
    /// </summary>
    private void PreDEAD()
    {
        GOOD_MEAT.Play();
        Slash.Play();
        PlayerToKil.GetComponent<BAM_CONTROLLER>().GAS_IS_ON = false;
        PlayerToKil.GetComponent<Animator>().SetBool("Aiming", false);
        PlayerToKil.GetComponent<Animator>().SetBool("GAS", false);
        PlayerToKil.GetComponent<Animator>().SetBool("Dead", true);
        PlayerToKil.GetComponent<BAM_CONTROLLER>().StartReloadGAS();
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;
        StartCoroutine(Dead2Time());
        LIGHT_IN_EYES.SetActive(false);
        Debug.Log("IIIIIIIIIIIIIIIIIIIIIIIIIIIIIIIIIII");
    }

    /// <summary>
    /// One second later, sets dead again, clears aiming, sets isShooting, and drops the "Shooting"
    /// animation flag on the player.
    /// </summary>
    IEnumerator Dead2Time()
    {
      yield return new WaitForSeconds(1);
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isAiming=false;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isShooting=true;
        PlayerToKil.GetComponent<Animator>().SetBool("Shooting", false);
    }

  

    /// <summary>
    /// Reacts only to a collider named exactly "FAS_LASER"; FireScreaming makes the scream, burning
    /// sound and gas start once per guard.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "FAS_LASER" && !FireScreaming)
        {
            FireScream.Play();
            Burning.Play();
            Killer_HELL_GAS.Play();
            FireScreaming = true;
        }
    }
}
