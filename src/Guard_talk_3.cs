/*
 * Runs one conversation with the guard through DialogManager. The first E press while WeTalkingF
 * starts the dialog and freezes the player, later presses advance the sentences, and
 * EndConversation releases the player. Guard_moves reads onetime to turn the guard toward the
 * player and away again.
 */
using UnityEngine;

public class Guard_talk_3 : MonoBehaviour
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
        EndTalk = true;



    }

    // Update is called once per frame
    void Update()
    {
        // Both E branches need EndTalk to be false, and Start sets it to true.
        if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF && onetime == false && EndTalk == false)
        {
            DialogTrigger();
            onetime = true;

            dialogManager.EndConversation = false;

            Player.GetComponent<Animator>().SetBool("TalkF", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.CanMove = false;

        }
        else
        {
            if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF && onetime == true && EndTalk == false)
            {
                FindObjectOfType<DialogManager>().DisplayNextSentence();
            }
        }

        if (dialogManager.EndConversation && playerMovement.WeTalkingF)
        {

            Player.GetComponent<Animator>().SetBool("TalkF", false);
            playerMovement.CanMove = true;
            // Clearing onetime also re-arms the first E branch for another conversation.
            onetime = false;
        }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }












}
