/*
 * Plays a door being broken in. When LetsShake is set, the BRAKE animation runs and the camera
 * roller gets one roll request; WoodRUN on the wood script sends one roll-back request. Shake,
 * ShakeAIM and ShakeEND each enable the collider, play slam sounds and smoke, and disable the
 * collider 0.8 s later. ShakeAIM also spawns the black screen at the cop, sets its AIM animation
 * and starts the balls scene, and ShakeEND shows the wood.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Broken_DOOR_SHAKE : MonoBehaviour
{
     public bool LetsShake;

     public GameObject Collisioner;

     public GameObject SUP_COP;

     public GameObject BLACK_SCREEN;

     public AudioSource DoorSlam1;

     public AudioSource DoorSlam2;

     public AudioSource SpiderDOOR;

     public ParticleSystem SMOKE;

     public GameObject WOOD;

     public SUP_COP_BALLS bALLS;
    
     public Cam_Roller _Roller;

     public WOOD_KILL_SUP wOOD;

     /// <summary>
     /// Set once each request is sent, because Update would otherwise resend it every frame.
     /// </summary>
     bool dotheroll;

     bool dotherollback;

    void Start()
    {
        
    }
    void Update()
    {
        if (LetsShake) 
        {
            GetComponent<Animator>().SetBool("BRAKE", true);
             if (!dotheroll) 
             {
              _Roller.LetsGo = true;
              dotheroll = true;
             }
        }

        if (wOOD.WoodRUN && !dotherollback) 
        {
            _Roller.LetsGoBack = true;
            dotherollback = true;
        }
    }

    void Shake()
    {
        Collisioner.SetActive(true);
        DoorSlam1.Play();
        SMOKE.Emit(100);
        StartCoroutine(Stopper());
    }

    void ShakeAIM()
    {
        Collisioner.SetActive(true);
        Instantiate(BLACK_SCREEN,SUP_COP.transform.position, SUP_COP.transform.rotation);
        SUP_COP.GetComponent<Animator>().SetBool("AIM", true);
        DoorSlam1.Play();
        SMOKE.Emit(100);
        StartCoroutine(Stopper());
        bALLS.StartScene = true;
    }

    void ShakeEND()
    {
        Collisioner.SetActive(true);
        DoorSlam2.Play();
        SpiderDOOR.Play();
        WOOD.SetActive(true);
        SMOKE.Emit(100);
        StartCoroutine(Stopper());
    }

     IEnumerator Stopper()
    {
          
          yield return new WaitForSeconds(0.8f);
          Collisioner.SetActive(false);
    }
}
