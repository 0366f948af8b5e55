/*
 * Handles a conversation the player starts with a BAM_CONTROLLER character. Inside the trigger,
 * the first E press freezes movement, sets TalkF and starts the Dialog, and later presses advance
 * the sentences. The E prompt shows only before the first talk. When DialogManager reports
 * EndConversation while the player is here, TalkF is cleared, and after 0.3 s movement returns at
 * speed 65.
 */
using UnityEngine;
using System.Collections;

public class Detective_Cor_Talk : MonoBehaviour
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
        if(Input.GetKeyDown("e") && PlayerIsHere == true && onetime == false)
        {
            // This is cleared first so that a true value left from an earlier dialog does not trip
            // the end check below on the same frame.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF",true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if(Input.GetKeyDown("e") && PlayerIsHere == true && onetime == true)
        {
            // This goes through FindObjectOfType, not through the dialogManager field.
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // Can start CanMoveSlow on each frame while the talk is over, until PlayerIsHere goes
        // false.
        if(dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF",false);
            StartCoroutine(CanMoveSlow());
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            // onetime is never reset here, so once the talk has started the prompt stays hidden on
            // every later entry.
            if(onetime == false)
            {BUTTON.SetActive(true);}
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


    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);  
        if(dialogManager.EndConversation == true && PlayerIsHere == true)
            {
            playerMovement.CanMove = true;
            // Clearing PlayerIsHere stops the end check in Update from starting more coroutines;
            // the player has to leave and re-enter before it is set again.
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;
            }
    }
}
