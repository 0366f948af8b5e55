/*
 * Stages a one-shot scripted shot when the player, not dead, enters this trigger. The pickup
 * sprite hides and the player is turned if it faces left. DoThisGUN then kills the object tagged
 * "ENEMY" through its animator and Hipster_D fields, and fires one bullet with a muzzle splash.
 * Three seconds later, BamHaveGUN hands control back with the gun, makes the camera follow the
 * player, and switches the scene objects to the red corridor state. PlayesIsHere blocks a second
 * shot, and Doit keeps the handover to a single run.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;

public class GUNNN : MonoBehaviour
{
    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;
    public GameObject Player;
    public Transform FirePoint;
    public GameObject Bullet;
    public GameObject SplashShoot;
    public BAM_CONTROLLER bAM_CONTROLLER;
    private bool PlayesIsHere;
    public GameObject Black_Obj;
    public GameObject HiddenZone;
    public GameObject HiddenWall;
    private bool Doit=true;
    public GameObject BLACK_SCREEN;
    public GameObject Corridor_RED;
    public GameObject Corridor_RED2;
    
    public GameObject BAM_BUTTON;

    [Header("Sounds")] public AudioSource Shoot;

   private GameObject HIPSTER;
    
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player") && !PlayesIsHere && !bAM_CONTROLLER.dead)
        {
          
            // Takes the first active object with the "ENEMY" tag; if there is none, DoThisGUN
            // fails at the first HIPSTER access.
            HIPSTER=GameObject.FindWithTag("ENEMY");
            
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            this.GetComponent<SpriteRenderer>().enabled = false;

            // Flip is called only when FacingRight is false; both branches then run DoThisGUN.
            if (bAM_CONTROLLER.FacingRight == false)
            {
                bAM_CONTROLLER.Flip();
                DoThisGUN();
            }
            else if (bAM_CONTROLLER.FacingRight)
            {
                DoThisGUN();
            }
        }
    }

    private void DoThisGUN()
    {
        
        
        Player.GetComponent<Animator>().SetBool("SitShoot", true);
        Player.GetComponent<Animator>().SetBool("Crawl_Stop", false);
        // Zeroes the player's velocity so the shot starts from a standstill.
        Player.GetComponent<Rigidbody2D>().velocity=new Vector2(0f,0f);
            
        HIPSTER.GetComponent<Animator>().SetBool("Dead", true);
        HIPSTER.GetComponent<Hipster_D>().GetThePlayer = false;
        HIPSTER.GetComponent<Hipster_D>().dead = true;
        HIPSTER.GetComponent<Hipster_D>().Move.Stop();
        HIPSTER.GetComponent<Hipster_D>().Hipster_BEAT.Stop();
        HIPSTER.GetComponent<Hipster_D>().Wake.Play();
        HIPSTER.GetComponent<Animator>().SetBool("Crawl", false);
        HIPSTER.GetComponent<Rigidbody2D>().velocity=new Vector2(0f,0f);
            
            
             bAM_CONTROLLER.CanMove = false;
             // The bullet and splash both spawn at FirePoint with its rotation and are not
             // parented to anything.
             Instantiate(Bullet, FirePoint.position, FirePoint.rotation); 
             Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
             Shoot.Play();

         // Set only after the shot has fired; the trigger checks it so later entries do nothing.
         PlayesIsHere = true;
         StartCoroutine(BamHaveGUN());
    }

    IEnumerator BamHaveGUN()
    {
        yield return new WaitForSeconds(3);
        if (Doit)
        {
           
            
           // Until this point the camera keeps its earlier target; from here it follows the player
           // with a 60-degree field of view.
           CAM.Follow = Player.transform;
            CAM.m_Lens.FieldOfView = 60;
            bAM_CONTROLLER.HaveGUN = true;
            bAM_CONTROLLER.CanMove = true;
            bAM_CONTROLLER.inHiddingZone = false;
            // Movement speed after the pickup is fixed at 65.
            bAM_CONTROLLER.MoveSpeed = 65f;
            Player.GetComponent<Animator>().SetBool("Sit_Breath", false);
            HiddenZone.SetActive(false);
            HiddenWall.SetActive(false);
            BLACK_SCREEN.SetActive(true);
             Corridor_RED.SetActive(false);
             Corridor_RED2.SetActive(true);
             BAM_BUTTON.SetActive(true);
            Doit = false;
        }
    }
}
