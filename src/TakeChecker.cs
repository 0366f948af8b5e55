/*
 * Lets the collider named DUDE talk to this object. The first E press inside the trigger freezes
 * the player in the Talk animation and opens the dialog, and later presses advance it. When the
 * shared DialogManager reports the end, the Talk animation stops and movement comes back through a
 * 0.3 s delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakeChecker : MonoBehaviour
{

    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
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
        if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime){
            // Cleared first so that an end flag left by an earlier conversation does not close
            // this one at once.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 85f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }else if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime){
            FindObjectOfType<DialogManager>().DisplayNextSentence();

            
        }
        if(dialogManager.EndConversation && PlayerIsHere){
            Player.GetComponent<Animator>().SetBool("Talk", false);
            StartCoroutine(CanMoveSlow());
            onetime = false;
        }

    }
    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }
    void OnTriggerEnter2D(Collider2D TalkInfo){
        if( TalkInfo.name == "DUDE"){
            PlayerIsHere = true;
        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo){
        if( TalkInfo.name == "DUDE"){
            PlayerIsHere = false;
        }
    }
    IEnumerator CanMoveSlow(){
        yield return new WaitForSeconds(0.3f);
        // Clearing PlayerIsHere and EndConversation stops Update from starting more of these
        // coroutines. The player must then leave and re-enter the trigger before E can start the
        // dialog again.
        if(dialogManager.EndConversation && PlayerIsHere){
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 85f;
            dialogManager.EndConversation = false;
        }
        
    }

}
