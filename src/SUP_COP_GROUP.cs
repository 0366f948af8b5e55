/*
 * Starts a conversation automatically as soon as the collider named "DUDE" enters the trigger,
 * without waiting for E. It freezes the player with the TalkF animation, speed 0 and CanMove
 * false. E presses advance the sentences. When the conversation ends, a 0.1 s coroutine restores
 * movement at speed 85 and clears PlayerIsHere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SUP_COP_GROUP : MonoBehaviour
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
        // onetime is never reset in this class, so the automatic start happens once per component
        // lifetime.
        if (PlayerIsHere && onetime==false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF",true);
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
         // There is no onetime check here. The TalkF reset and a new coroutine run every frame
         // while the DUDE is in range and the conversation has ended, until a coroutine clears
         // PlayerIsHere.
         if (dialogManager.EndConversation && PlayerIsHere) 
         {
            Player.GetComponent<Animator>().SetBool("TalkF",false); 
            StartCoroutine(CanMoveSlow());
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
        yield return new WaitForSeconds(0.1f);
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            // Clearing this stops the per-frame end check until the DUDE enters again.
            PlayerIsHere = false;
           playerMovement.MoveSpeed=85;
        }
        
    }

}
