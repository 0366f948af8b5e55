/*
 * Runs a repeatable talk, started by E while an object named DUDE is inside the trigger. Starting
 * sets Talk, clears isRUN, zeroes speed and blocks movement; later presses advance the dialog. At
 * the end it clears Talk and onetime in the same frame. A check 0.3 s later restores movement at
 * speed 85 and clears PlayerIsHere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TRAVIS_Talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            // Cleared together with the speed, so the run state is off while the talk holds the
            // player still.
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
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

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Matches by object name rather than tag, so only an object named exactly DUDE counts.
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
           
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name == "DUDE")
            {
            PlayerIsHere = false;
        }
       
    }

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {

            playerMovement.CanMove = true;
            // Clearing this means the player must leave and re-enter the trigger before E can
            // start another talk.
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 85;
        }
    }
}
