/*
 * Drives a conversation that can repeat. EndTalk starts as true, so nothing happens until it is
 * set to false. Each start resets EndConversation and locks the player in the talk pose. At the
 * end, movement returns, MoveSpeed is set to 85 only the first time, and onetime resets so another
 * E press starts the dialog again.
 */
using UnityEngine;

public class guard_talk_2 : MonoBehaviour
{

    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    
    public GameObject TalkZone;
    public bool EndTalk;
    bool letsmove;
    void Start()
    {
        EndTalk = true;
    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF == true && onetime == false && EndTalk == false)

        {
            DialogTrigger();
            onetime = true;
            // Cleared here so that a previous conversation's end flag does not release the player
            // at once.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.CanMove = false;

        }
        else if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF == true && onetime == true && EndTalk == false)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        if (dialogManager.EndConversation == true && playerMovement.WeTalkingF == true && EndTalk==false)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            playerMovement.CanMove = true;
            // letsmove makes the speed reset happen only on the first finished talk.
            if (letsmove == false) { playerMovement.MoveSpeed = 85f; 
                letsmove = true; 
            }
            onetime = false;
        }

    }



    public void DialogTrigger()
    {
   

        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

}
