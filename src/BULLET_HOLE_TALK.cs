/*
 * Runs a talk at a trigger zone. The first E press with the player inside saves and zeroes the
 * player's MOVESPEED, swaps the aiming animation for talking, blocks movement and starts the
 * dialog; later presses advance it. Once DialogManager reports the end with the player still
 * inside, a check 0.3 s later sets finner's sceneisend.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.HeroEditor.Common.CharacterScripts;
using Assets.HeroEditor.Common.Scripts.Utils;
using Assets.SimpleLocalization;
using UnityEngine;


public class BULLET_HOLE_TALK : MonoBehaviour
{
     public Dialog dialog;

     public DialogManager dialogManager;

    public bool onetime;

    public GameObject BUTTON;

    
    public GameObject Player;

    public STAZHER_CONTROLLER playerMovement;

    public FINNER_UNIVERSAL finner;


    public bool PlayerIsHere;

     /// <summary>
     /// Copy of the player's MOVESPEED taken just before the talk zeroes it.
     /// </summary>
     float movespeed_swat;

    void Start()
    {
        
        
    }

    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime)
        {
            movespeed_swat = playerMovement.MOVESPEED;
            // Cleared so the end check below waits for this conversation's end.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("TalkGUN", true);
            playerMovement.MOVESPEED = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;       
        }else if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
              FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

         if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
             StartCoroutine(EndScene());
        }
    }

    public void DialogTrigger()
    {
         
         FindObjectOfType<DialogManager>().StartDialog(dialog);
         playerMovement.CanMove = false;
    }

     private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player") ) 
            {
                PlayerIsHere = true;
                // No prompt once the talk has begun.
                if (!onetime) 
                {
                  BUTTON.SetActive(true);  
                }
            }
         
    }

     private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player")) 
            {
                PlayerIsHere = false;
                BUTTON.SetActive(false);
            }
         
    }


     IEnumerator EndScene()
    {
          
          yield return new WaitForSeconds(0.3f);
          // Re-checked after the delay, so leaving the zone during that time keeps the scene from
          // ending.
          if (dialogManager.EndConversation && PlayerIsHere)
          {
             finner.sceneisend = true;  
          }
          
    }
}
