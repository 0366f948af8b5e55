/*
 * Drives a one-off conversation. The first E press in an F talk zone starts the dialog and locks
 * movement, and later presses advance sentences. When the manager reports the end, the talk pose
 * and movement are released and EndTalk stops any more input.
 */
using UnityEngine;

public class guard_talk : MonoBehaviour
{

    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    
    public GameObject TalkZone;
    public bool EndTalk;


    void Start()
    {

    }
    void Update()
    {
        // Starting and advancing use the DialogManager found by type. The end check reads the
        // assigned dialogManager field, so both are expected to be the same manager.
        if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF == true && onetime == false && EndTalk == false)
        {
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF == true && onetime == true && EndTalk == false)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // Runs every frame while the end flag is set and the player is in the zone. EndTalk stops
        // new presses but not this block.
        if (dialogManager.EndConversation == true && playerMovement.WeTalkingF == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            playerMovement.CanMove = true;
            EndTalk = true;
        }

    }


    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

}
