/*
 * Runs a conversation the player starts. A Player-tagged collider in the trigger shows BUTTON. The
 * first E press freezes BAM_CONTROLLER movement, sets the Talk animation and starts the dialog,
 * and later presses advance sentences. Once EndConversation is reported, Talk is cleared and
 * movement comes back 0.3 seconds later, while onetime keeps the dialog from restarting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class informet_talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

void Start()
    {
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            // Cleared first so a true value left from an earlier conversation does not end this
            // one at once in the check below.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger(); onetime = true;
        }
        else if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
        FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

    // Holds on every frame while the conversation is over and the player is in range, so a new
    // CanMoveSlow coroutine starts each frame until one of them clears PlayerIsHere.
    if(dialogManager.EndConversation && PlayerIsHere == true && onetime == true)
        {Player.GetComponent<Animator>().SetBool("Talk", false); StartCoroutine(CanMoveSlow());}
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player"))
        {PlayerIsHere = true;
        if(!onetime){BUTTON.SetActive(true);}}
    }
     void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player"))
        {PlayerIsHere = false; BUTTON.SetActive(false);}
    }

     IEnumerator CanMoveSlow()
        {
            yield return new WaitForSeconds(0.3f);
            if(dialogManager.EndConversation && PlayerIsHere)
        {playerMovement.CanMove = true; PlayerIsHere = false; playerMovement.MoveSpeed = 65f;}
        }

}
