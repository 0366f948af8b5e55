/*
 * Lets the collider named DUDE talk to this object. The first E press inside the trigger stops the
 * player, plays the Talk animation and opens the dialog, and later presses advance it. After the
 * shared DialogManager reports the end, CanMoveSlow gives movement back at speed 85.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Talk_bout_Dead : MonoBehaviour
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
        // Unlike the other talk scripts, this one zeroes MoveSpeed until CanMoveSlow sets it to 85.
        if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime){
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }else if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime){
            FindObjectOfType<DialogManager>().DisplayNextSentence();

            
        }
        // Requiring onetime makes this block run once per conversation, because it clears onetime
        // itself. EndConversation stays set until the next first E press clears it.
        if(dialogManager.EndConversation && PlayerIsHere && onetime){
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
        if (TalkInfo.name == "DUDE"){
            PlayerIsHere = true;
            

        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo){
        if (TalkInfo.name == "DUDE"){
            PlayerIsHere = false;
        }
    }
    IEnumerator CanMoveSlow(){
        yield return new WaitForSeconds(0.3f);
        // The 0.3 s wait rechecks that the player is still in the trigger. Clearing PlayerIsHere
        // means another talk needs a fresh trigger entry.
        if (dialogManager.EndConversation && PlayerIsHere){
                playerMovement.CanMove = true;
                PlayerIsHere = false;
                playerMovement.MoveSpeed = 85f;
            
        }
        
    }
}
