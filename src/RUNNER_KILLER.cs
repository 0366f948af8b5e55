/*
 * Drives an enemy that runs left every frame. When its attack zone reports the player, it hides
 * its own renderer, plays the slash effects, and freezes and hides the player object that was
 * found by name at start, showing a separate dead-player object in its place. If its life
 * component reports it dead before it has attacked, it sets the Die animator flag instead. The
 * other methods stop movement, play the death or kill effects, and push death state into the
 * player's controller. Dead2Time repeats part of PreDEAD's changes one second later.
 */
using System.Collections;
using UnityEngine;

public class RUNNER_KILLER : MonoBehaviour
{
    public bool CanMove = true;
    public float Speed;
    public Enemy_Universe LIFE;
    private bool dudeisdead;
    public ParticleSystem DieRED;
    public ParticleSystem SLASH_BLOOD;
    public attaker_RUNNER ATTAKER;
    private bool ATTAKed;
    public AudioSource GOOD_MEAT;
    public AudioSource Slash;
    public AudioSource Whoo;
    public GameObject ATTAKEER;
    private GameObject PlayerToKil;
    public GameObject PlayerToDEAD;
    public GameObject SLASHER;
    private bool DoIt = true;
    private bool DoitDEAD = true;

    private void Start()
    {
        PlayerToKil = GameObject.Find("STAZHER");
    }

    private void Update()
    {
        if (CanMove)
        {
            // Only X comes from Speed, and the current Y velocity is kept so gravity still
            // applies; a Speed of 3 gives an X velocity of -3.
            GetComponent<Rigidbody2D>().velocity = new Vector2((-1 * Speed),GetComponent<Rigidbody2D>().velocity.y);
            
            if (ATTAKER.PlayerisHere && !dudeisdead)
            {
                ATTAKed = true;
                GetComponent<Renderer>().enabled = false; 
                SLASHER.SetActive(true);
                // Update re-enters this branch on every frame the player stays in range, so DoIt
                // limits the slash sound and blood burst to a single play.
                if (DoIt)
                {
                    Slash.Play();
                    SLASH_BLOOD.Play();
                    DoIt = false;
                }

                StartCoroutine(Dead());
                PlayerToKil.GetComponent<STAZHER_CONTROLLER>().CanMove = false;
                PlayerToKil.GetComponent<Renderer>().enabled = false;
                PlayerToDEAD.SetActive(true);
                PlayerToKil.GetComponent<Animator>().SetBool("Talk", true);
            }
        }
        // ATTAKed blocks this branch, so an enemy that has already struck the player does not
        // switch to its death animation.
        if (!LIFE.CharacterisLiveB && !ATTAKed)
        {
            dudeisdead = true;
            GetComponent<Animator>().SetBool("Die", true);
        }
        
    }
    
    void die()
    {
        CanMove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        GetComponent<BoxCollider2D>().enabled = false;
        DieRED.Play();
        Whoo.Play();
        GetComponent<BoxCollider2D>().enabled = false;
        ATTAKEER.SetActive(false);
        StartCoroutine(Dead());

    }

    IEnumerator Dead()
    {
        yield return new WaitForSeconds(3);
        DieRED.Stop();
    }
    
    void Killed()
    {
        CanMove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        GetComponent<Animator>().SetBool("ATTAK",false);
        GetComponent<Animator>().SetBool("BREATH",true);
        DieRED.Play();
    }

    void PreDEAD()
    {
        // DoitDEAD makes the death sound, the player changes and the delayed follow-up happen
        // once, however often this method is invoked.
        if (DoitDEAD)
        {
            GOOD_MEAT.Play();
            PlayerToKil.GetComponent<Animator>().SetBool("Aiming", false);
            PlayerToKil.GetComponent<Animator>().SetBool("Dead", true);
            PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
            PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;
            DoitDEAD = false;
            StartCoroutine(Dead2Time());
        }
        
    }

    IEnumerator Dead2Time()
    {
        yield return new WaitForSeconds(1);
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isShooting = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isAiming = false;
        PlayerToKil.GetComponent<Animator>().SetBool("Shooting",false);
        
    } 
}
