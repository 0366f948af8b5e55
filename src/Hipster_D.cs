/*
 * A creature that wakes when the Player_Checker object reports the player, freezes the player for
 * 1.5 seconds, then crawls toward negative x and kills the player on trigger contact. Update
 * drives three stages through shared flags. HipsterWaked latches the wake. GetThePlayer, set by
 * CanMoveSlow two seconds after Waked runs, applies the crawl velocity. PlayerisHere, set by the
 * trigger callbacks, fires the kill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hipster_D : MonoBehaviour
{

    /// <summary>
    /// Horizontal speed, negated in Update so the crawl heads toward negative x: 1 while chasing
    /// (velocity -1), raised to 6 (velocity -6) once the kill starts.
    /// </summary>
    private int climbSpeed = 1;

    public ParticleSystem Black_Hell;
    public bool PlayerisHere;
    public bool GetThePlayer = false;
    public bool dead = false;

    private bool PlayerStoped = false;
    private bool HipsterWaked = false;

    private GameObject PlayerToKil;
    private GameObject PlayerCHECK;

    //AUDIO
    [Header("Sounds")]
    public AudioSource Move;
    public AudioSource Wake;
    public AudioSource Hipster_BEAT;
    public AudioSource GOOD_MEAT;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once by exact object name; if either object is absent, Find returns null and
        // Update fails on its first frame.
        PlayerToKil = GameObject.Find("BAM_0");
        PlayerCHECK = GameObject.Find("Player_Checker");
        
    }

    // Update is called once per frame
    void Update()
    {
        // HipsterWaked becomes true inside this block, so the wake runs once.
        if (PlayerCHECK.GetComponent<Player_Cheker>().Player_is_Here && dead == false && HipsterWaked == false)
        {
            GetComponent<Animator>().SetBool("Wake", true);
            PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;

            // Zeroing velocity as well as CanMove stops the player sliding on leftover momentum.
            PlayerToKil.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
            PlayerToKil.GetComponent<Animator>().SetBool("Crawl_Stop", true);
            HipsterWaked = true;
            StartCoroutine(PlayerStop());
        }

        

        if (GetThePlayer)
        {
            // Keeps the current y velocity so gravity still acts while x is overwritten every
            // frame.
            GetComponent<Rigidbody2D>().velocity = new Vector2(climbSpeed * -1, GetComponent<Rigidbody2D>().velocity.y);
        }

        if (PlayerisHere && dead == false)
        {
            GetComponent<Animator>().SetBool("Kill", true);
            Wake.Play();
            Move.Stop();
            Hipster_BEAT.Stop();
            GOOD_MEAT.Play();
            climbSpeed = 6;
            // Cleared right away so the kill block runs once per trigger entry rather than every
            // frame.
            PlayerisHere = false;
            PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
            PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;
            Black_Hell.Play();

        }

    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Matches the player by object name, not by tag.
        if (TalkInfo.name == "BAM_0" && dead == false)
        {
            PlayerisHere = true;
        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "BAM_0" && dead == false)
        {
            PlayerisHere = false;
        }
    }

    void Waked()
    {
        
        GetComponent<Animator>().SetBool("isWaking", true);
        StartCoroutine(CanMoveSlow());

    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(2f);
            GetComponent<Animator>().SetBool("Crawl", true);
            GetThePlayer = true;
        //Sounds
        Move.Play();
        Hipster_BEAT.Play();
        
            

    }

    IEnumerator PlayerStop()
    {
        yield return new WaitForSeconds(1.5f);
        if (PlayerStoped == false)
        {
            PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = true;
            PlayerToKil.GetComponent<Animator>().SetBool("Crawl_Stop", false);
            PlayerToKil.GetComponent<BAM_CONTROLLER>().MoveSpeed = 25f;
            PlayerStoped = true;
        }
    }
    void WakeSOUND()
    {
        Wake.Play();
    }
    void  Killed()
    {
        GetThePlayer = false; 
        GetComponent<Animator>().SetBool("Crawl", false);
        GetComponent<Animator>().SetBool("Kill", false);
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
    void Killed_pre()
    {

        PlayerToKil.GetComponent<Animator>().SetBool("Crawl_Dead", true);
    }


    
}
