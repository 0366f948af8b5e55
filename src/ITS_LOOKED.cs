/*
 * A repeatable conversation in a trigger zone. Pressing E inside starts it and freezes the player;
 * later presses advance sentences, and the if/else means one press never does both. When the
 * dialog ends, onetime is reset so the end branch runs once. CanMoveSlow then restores movement at
 * a fixed speed of 65 after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ITS_LOOKED : MonoBehaviour
{
    
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;

    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        

        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime)
        {
            // Cleared before starting so a true value left from the last talk does not end this
            // one immediately.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;

        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {

            FindObjectOfType<DialogManager>().DisplayNextSentence();
   
           
        }

        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            Player.GetComponent<Animator>().SetBool("Talk", false);
            StartCoroutine(CanMoveSlow());
            onetime = false;
        }

    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    
   void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            if (!onetime) { BUTTON.SetActive(true); }
            
        }
    }




    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }

   

   

   

   

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);

        if (dialogManager.EndConversation && PlayerIsHere)
        {
            
            playerMovement.CanMove = true;
            // Clearing PlayerIsHere means a player still standing in the zone must leave and
            // re-enter before E starts another talk.
            PlayerIsHere = false;
           playerMovement.MoveSpeed = 65f;


        }
    }
}
