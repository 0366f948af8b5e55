/*
 * Runs a one-time conversation when the collider named "DUDE" is inside this trigger and E is
 * pressed. It first freezes the player by setting the talk animation, speed 0 and CanMove false.
 * Further E presses advance the sentences. When DialogManager.EndConversation turns true, it
 * clears the talk animation and, 0.3 s later, gives movement back at speed 85. onetime marks a
 * conversation in progress, and PlayerIsHere, set by trigger enter and exit, gates every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SIN_Talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime = false;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first press starts the dialog. EndConversation is cleared first so the end
        // check below cannot fire on a value left over from an earlier conversation.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk",true);
            Player.GetComponent<Animator>().SetBool("isRUN",false);
            playerMovement.MoveSpeed=0;
            playerMovement.CanMove=false;
            DialogTrigger();
            onetime=true;
        }else
            if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==true)
            {
                FindObjectOfType<DialogManager>().DisplayNextSentence();     
            }
         // onetime is reset here, but CanMoveSlow clears PlayerIsHere. A new conversation
         // therefore needs the DUDE to leave and re-enter the trigger.
         if (dialogManager.EndConversation && PlayerIsHere && onetime==true) 
         {
            Player.GetComponent<Animator>().SetBool("Talk",false); 
            StartCoroutine(CanMoveSlow());
             onetime=false; 
         }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove=false;
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
        }
      
    }
    private void OnTriggerExit2D(Collider2D TalkInfo)
    {

        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false; 
        }

    }

    IEnumerator CanMoveSlow()
    {
        // The conditions are checked again after the delay because the player may have walked out
        // in the meantime.
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
           playerMovement.MoveSpeed=85;
        }
        
    }

}
