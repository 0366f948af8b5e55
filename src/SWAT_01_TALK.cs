/*
 * Conversation with a SWAT character, usable at once because PlayerIsHere starts true. E starts
 * the dialog. The first advancing press shows a black screen and the FINGER animation, then shows
 * the zoom door and its music 0.1 s later. After the end, a 0.3 s coroutine hides this sprite,
 * shows a second black screen, swaps SWAT_Shooted for Player and Gunner_Runner, resets the
 * STAZHER_CONTROLLER state and retargets the camera once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class SWAT_01_TALK : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject CAM_POSITION;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime = false;
    /// <summary>
    /// Limits the camera retarget and the PlayerIsHere clear to one run.
    /// </summary>
    bool LetsGo=true;
    public GameObject BUTTON;
    public bool PlayerIsHere = true;
    public GameObject Player;
    public GameObject SWAT_Shooted;
    public GameObject BalckScreen;
    public GameObject BalckScreen2;
    public GameObject Gunner_Runner;
    public GameObject ZOOMDoor;
    public STAZHER_CONTROLLER PlayerMovement;
    public GameObject DOOR_MUSIC;
    bool showdoor=true;

    void Start()
    {
      CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();    
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime=true;
        }else
            if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==true )
            {
                // Read before advancing, so this fires on the first advancing press while
                // SentCount is below 3; showdoor limits it to once.
                if(dialogManager.SentCount <3 && showdoor==true)
                {
                    BalckScreen.SetActive(true);
                    GetComponent<Animator>().SetBool("FINGER",true);
                    StartCoroutine(SHOWDOOR()); 
                    showdoor=false;   
                }  

                FindObjectOfType<DialogManager>().DisplayNextSentence();     
            }
         // onetime stays true, so a coroutine starts every frame after the end until the first one
         // clears PlayerIsHere.
         if (dialogManager.EndConversation && PlayerIsHere && onetime==true) 
         {
            StartCoroutine(STOPDIALOG());
            
         }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);  
    }

IEnumerator STOPDIALOG()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            BalckScreen2.SetActive(true);
            Player.SetActive(true);
            SWAT_Shooted.SetActive(false);
            Gunner_Runner.SetActive(true);
            // These match the values STAZHER_CONTROLLER.Awake sets, so the player starts with no
            // aim or reload state and facing right.
            PlayerMovement.MOVESPEED=PlayerMovement.MoveSpeed;
            PlayerMovement.FacingRight = true;
            PlayerMovement.isShooting=true;
            PlayerMovement.isAiming=false;
            PlayerMovement.REOLADING=true;
            PlayerMovement.isReloading=false;
            BUTTON.SetActive(false);
            if(LetsGo==true)
            {
            CAM.Follow = CAM_POSITION.transform;
            // Clearing this stops the E branches and the end check, so no more coroutines start.
            PlayerIsHere = false;
            LetsGo=false;
            }
        }
        
    }

      IEnumerator SHOWDOOR()
    {
        yield return new WaitForSeconds(0.1f);
        ZOOMDoor.SetActive(true);
        DOOR_MUSIC.SetActive(true);

    }

    

}
