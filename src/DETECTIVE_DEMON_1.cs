/*
 * An enemy that runs left at Speed and either kills the player on contact or dies itself. Start
 * finds "BAM_0" and "MONSTER_DET_TALK" by name, and both must exist. Update reads
 * MONSTER_DETECT_TALK every frame, and the attack path drives BAM_0's BAM_CONTROLLER. die, Killed
 * and PreDEAD stop the body, play effects, or mark the player dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DETECTIVE_DEMON_1 : MonoBehaviour
{
    public float Speed;
    public bool CanMove = true;
    public Enemy_Universe LIFE;
    bool DoIt = true;
    bool dudeisdead;
    public ParticleSystem DieRED;
    public Attacker_Universe ATTAKER;
    bool ATTAKed;
    bool DoitDEAD = true;
    public AudioSource GOOD_MEAT;
    public AudioSource Slash;
    public AudioSource Whoo;
    public GameObject ATTAKEER;
    GameObject PlayerToKil;
    GameObject DETECT_DEMON;
    // Start is called before the first frame update
    void Start()
    {
        PlayerToKil = GameObject.Find("BAM_0");
        DETECT_DEMON = GameObject.Find("MONSTER_DET_TALK");


    }

    // Update is called once per frame
    void Update()
    {
        // DoIt makes this fire once: the first frame DOit_NOW is true sets Run and re-enables
        // movement.
        if (DETECT_DEMON.GetComponent<MONSTER_DETECT_TALK>().DOit_NOW && DoIt == true)
        {
            GetComponent<Animator>().SetBool("Run", true);
            CanMove = true;
            DoIt = false;


        }

        if (CanMove == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-1 * Speed, GetComponent<Rigidbody2D>().velocity.y);


            // Runs every frame the player is inside ATTAKER's range, so a new Dead coroutine
            // starts on each such frame. Setting ATTAKed here permanently blocks the death branch
            // below.
            if (ATTAKER.PlayerisHere == true && dudeisdead == false) {
                ATTAKed = true;
                GetComponent<Animator>().SetBool("ATTAK", true);
                StartCoroutine(Dead());
                PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;

            }
        }

        // Checked after the attack branch, so if both conditions hold in one frame, the attack
        // wins. Once dudeisdead is set, the attack branch can no longer fire.
        if (LIFE.CharacterisLiveB == false && ATTAKed == false)
        {

            dudeisdead = true;
            GetComponent<Animator>().SetBool("DIE", true);
           


        }
    }

    void die()
    {
        CanMove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GetComponent<BoxCollider2D>().enabled = false;
        DieRED.Play();
        Whoo.Play();
        GetComponent<BoxCollider2D>().enabled = false;
        ATTAKEER.SetActive(false);
        StartCoroutine(Dead());


    }

    /// <summary>
    /// Stops the blood particles 3 s after each start. Overlapping coroutines each call Stop on
    /// their own schedule.
    /// </summary>
    IEnumerator Dead()
    {
        yield return new WaitForSeconds(3);
        DieRED.Stop();

    }

    void Killed()
    {
        CanMove = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        GetComponent<Animator>().SetBool("ATTAK", false);
        GetComponent<Animator>().SetBool("BREATH", true);
        DieRED.Play();

    }
    
    void PreDEAD()
    {

       // DoitDEAD limits the player kill to one run, even if PreDEAD is called again.
       if (DoitDEAD == true)
        {
            GOOD_MEAT.Play();
            Slash.Play();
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
        // One second after the kill, the player's controller is left dead, with shooting set and
        // aiming off.
        yield return new WaitForSeconds(1);
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isShooting = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isAiming = false;
        PlayerToKil.GetComponent<Animator>().SetBool("Shooting", false);
    }
}
