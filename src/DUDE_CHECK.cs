/*
 * Starts a dialog automatically on the first frame a collider named DUDE is inside this trigger.
 * It swaps BeforeMeet for AfterMeet, freezes the player in the TalkF pose and passes the Dialog to
 * a DialogManager. Later E presses advance the sentences. When the manager sets EndConversation
 * while the player is still here, a short coroutine gives movement back at speed 85 and clears
 * EndConversation, so the release happens once.
 */
using UnityEngine;
using System.Collections;

public class DUDE_CHECK : MonoBehaviour
{
    public   Dialog        dialog;
    public   DialogManager dialogManager;
    public   bool          onetime;
    public   GameObject    Player;
    public   PlayerMovement playerMovement;
    public   bool          PlayerIsHere;
    public   bool          talkIsEnded;
    public   GameObject    BeforeMeet;
    public   GameObject    AfterMeet;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // onetime guards this block, so the swap and StartDialog run only on the first frame of
        // contact.
        if(PlayerIsHere == true && onetime == false)
        {
            BeforeMeet.SetActive(false);
            AfterMeet.SetActive(true);
            
            // EndConversation is cleared before the dialog starts, so a true value left over from
            // an earlier talk does not trigger the end check below on this same frame.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF",true);
            Player.GetComponent<Animator>().SetBool("isRUN",false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
            playerMovement.TALK = true;
        }

        else if(Input.GetKeyDown("e") && PlayerIsHere == true && onetime == true)
        {
            // This uses FindObjectOfType rather than the dialogManager field, so it reaches
            // whichever DialogManager is found first in the scene.
            FindObjectOfType<DialogManager>().DisplayNextSentence();
            Player.GetComponent<Animator>().SetBool("isRUN",false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
        }

        // This runs every frame until the coroutine clears EndConversation or PlayerIsHere, so
        // several CanMoveSlow coroutines may start. Each one rechecks the flags after 0.2 s, and
        // only the first one still finds them set.
        if(dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF",false);
            StartCoroutine(CanMoveSlow());
            talkIsEnded = true;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
        playerMovement.MoveSpeed = 0;
    }

   private void OnTriggerEnter2D(Collider2D TalkInfo) 
   {
       if (TalkInfo.name == "DUDE")
       {PlayerIsHere = true;}
   }

    private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;
            // This sets the tag of this object, not the tag of the collider that left.
            tag = "bounds";
        }
    }

     IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.2f);  
        if(dialogManager.EndConversation == true && PlayerIsHere == true)
            {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 85;
            playerMovement.TALK = false;
            dialogManager.EndConversation = false;
            }
    }
}
