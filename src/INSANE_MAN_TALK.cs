/*
 * A one-time conversation that starts when the player enters the trigger. Setup copies the
 * player's current MOVESPEED into movespeed_swat, turns off the aiming animation, zeroes speed and
 * blocks movement; E then advances sentences. After the dialog ends, CanMoveSlow waits 0.3 seconds
 * and, if the player is still inside, restores movement at a fixed speed of 220 and clears aiming.
 * RELEASE_PLayer does the same release without the wait or the button change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class INSANE_MAN_TALK : MonoBehaviour
{
    
    public Dialog dialog;
    public DialogManager dialogManager;
    /// <summary>
    /// Never reset in this class, so re-entering after the talk neither shows the button nor
    /// restarts the dialog.
    /// </summary>
    public bool onetime=false;
    public GameObject BUTTON;

    public GameObject Player;
    public STAZHER_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    private float movespeed_swat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerIsHere &&  !onetime)
        {
            movespeed_swat = playerMovement.MOVESPEED;
            // Cleared first so a leftover true from an earlier dialog does not release the player
            // at once.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("Talk_F", true);
            playerMovement.MOVESPEED = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
       }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {

            FindObjectOfType<DialogManager>().DisplayNextSentence();
   
           
        }

        // Starts CanMoveSlow on each frame until CanMoveSlow clears PlayerIsHere.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {

            StartCoroutine(CanMoveSlow());

        }

    }

    /// <summary>
    /// Releases the player straight away, without the wait used by CanMoveSlow.
    /// </summary>
    public void RELEASE_PLayer()
    {

        playerMovement.CanMove = true;
        Player.GetComponent<Animator>().SetBool("Talk_F", false);
        // Clearing PlayerIsHere also stops Update's E-key and end-of-talk branches until the
        // trigger is entered again.
        PlayerIsHere = false;
        playerMovement.MOVESPEED = 220f;
        playerMovement.isAiming = false;
    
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

        // Re-checked after the wait; the first coroutine to pass clears PlayerIsHere, so the ones
        // started on later frames do nothing.
        if (dialogManager.EndConversation && PlayerIsHere)
        {

            playerMovement.CanMove = true;
            PlayerIsHere = false;
            BUTTON.SetActive(false);
            Player.GetComponent<Animator>().SetBool("Talk_F", false);
            playerMovement.MOVESPEED = 220f;
            playerMovement.isAiming = false;
        }
    }
}
