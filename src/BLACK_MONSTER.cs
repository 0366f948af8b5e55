/*
 * A monster walks left at Speed while CanMove holds. When its attacker reports the player in range
 * and it is not dying, it speeds up to 15, starts the attack and locks the player's controller.
 * When Enemy_Universe reports it not alive and no attack has begun, the DIE animation starts. die,
 * Killed, PreDEAD and Dead2Time act on this monster and on the player found by name in Start.
 * PreDEAD marks the player's controller dead, which starts that controller's fade and reset.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BLACK_MONSTER : MonoBehaviour
{
    public bool CanMove = true;
    public float Speed;
    public Enemy_Universe LIFE;
    bool dudeisdead;
    public ParticleSystem DieRED;
    public ParticleSystem DieSMOKE;
    public Attacker_Universe ATTAKER;
    bool ATTAKed;
    public AudioSource GOOD_MEAT;
    public AudioSource Slash;
    public AudioSource Whoo;
    bool doit = true;

    public GameObject ATTAKEER;
    public AudioSource WAIT;
    public AudioSource DIE_Scream;
    bool dead;
    bool PlayerDIE;

    GameObject PlayerToKil;
    GameObject RESPAWNPOINT;

    // Start is called before the first frame update
    void Start()
    {
        // Both objects are looked up by name once, so they must exist when Start runs.
        PlayerToKil = GameObject.Find("BAM_0");
        RESPAWNPOINT = GameObject.Find("RESPAWN_POINT_3");
    }

    // Update is called once per frame
    void Update()
    {
         // After either death, WAIT fades at 0.3 per second; from full volume it is silent in
         // about 3.3 seconds.
         if (dead && WAIT.volume > 0 || PlayerDIE && WAIT.volume > 0)
        {
            WAIT.volume -= 0.3f * Time.deltaTime;
        }

        if (CanMove)
        {

            GetComponent<Rigidbody2D>().velocity = new Vector2(-1f * Speed, GetComponent<Rigidbody2D>().velocity.y);

            // doit limits the attack to once. ATTAKed then keeps the health check below from
            // starting DIE after the attack.
            if (ATTAKER.PlayerisHere && !dudeisdead  && doit)
            {
                Speed = 15;
                PlayerDIE = true;
                DIE_Scream.Play();
                ATTAKed = true;
                GetComponent<Animator>().SetBool("ATTAK", true);
                StartCoroutine(Dead());
                PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;
                doit = false;
            }
        }
        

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
        DieSMOKE.Play();
        Whoo.Play();
        GetComponent<BoxCollider2D>().enabled=false;
        ATTAKEER.SetActive(false);
        dead = true;
        // Tells the respawn point that this monster is gone.
        RESPAWNPOINT.GetComponent<RESPAWN_BAM_3>().FUNKYMONSTERALIVE = false;
        StartCoroutine(Dead());

    }
    IEnumerator Dead()
    {
        yield return new WaitForSeconds(3f);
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
        GOOD_MEAT.Play();
        Slash.Play();


        PlayerToKil.GetComponent<Animator>().SetBool("Aiming", false);
        PlayerToKil.GetComponent<Animator>().SetBool("Dead", true);
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().CanMove = false;
        StartCoroutine(Dead2Time());
    }
    IEnumerator Dead2Time()
    {
        yield return new WaitForSeconds(1f);
        
        // One second after PreDEAD, dead is set again and aiming is cleared. isShooting is set
        // true so firing is not left locked by a shot the death interrupted.
        PlayerToKil.GetComponent<BAM_CONTROLLER>().dead = true;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isAiming = false;
        PlayerToKil.GetComponent<BAM_CONTROLLER>().isShooting = true;
        PlayerToKil.GetComponent<Animator>().SetBool("Shooting", false);
    }
}
