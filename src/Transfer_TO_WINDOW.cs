/*
 * Moves the scene to the window view the first time the player enters this trigger. The entry
 * freezes the player in its TalkGUN pose and raises sceneisend, so Update fades Elevator_Black to
 * opaque. At full alpha, Starter waits 1 s, turns the camera to For_CAMERA, shows WINDOW, hides
 * Player and raises sceneisbegin, which fades the black back out. Elevator_Black_Alpha records
 * which end of the fade was reached last: 0 for clear, 1 for opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

public class Transfer_TO_WINDOW : MonoBehaviour
{

    private bool sceneisend;
    private bool sceneisbegin;
    private bool DoIt = true;

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject Player;
    
    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;
    public GameObject For_CAMERA;

    public GameObject WINDOW;
    public STAZHER_CONTROLLER playerMovement;
    void Start()
    {
        Elevator_Black_Alpha = 0;
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {

        if (sceneisend){
            Elevator_Black_ON();
        }
        if (sceneisbegin){
            Elevator_Black_OFF();
        }
    }

    void Elevator_Black_ON(){
        if (Elevator_Black_Alpha == 0){
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        // Alpha grows 0.5 per second, so from 0 the screen is fully black after about 2 s.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g , ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f*Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 1){
            Elevator_Black_Alpha = 1;
            StartCoroutine(Starter());
        }

    }
    void Elevator_Black_OFF(){
        if (Elevator_Black_Alpha == 1){
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g , ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.5f*Time.deltaTime);
        if (ElevatorImageAlpha.color.a <= 0){
            Elevator_Black_Alpha = 0;
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo){
        
        // DoIt makes the trigger act only once, even if the player leaves and re-enters.
        if (TalkInfo.CompareTag("Player") && DoIt){
            sceneisend = true;
            DoIt = false;
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("TalkGUN", true);
            playerMovement.MOVESPEED = 0f;
            playerMovement.CanMove = false;
            
        }
    }
    IEnumerator Starter(){
        yield return new WaitForSeconds(1f);
        sceneisend = false;
        CAM.m_Follow = For_CAMERA.transform;
        WINDOW.SetActive(true);
        Player.SetActive(false);
        sceneisbegin = true;
    }
}
