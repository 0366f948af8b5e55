/*
 * Starts a conversation automatically when a collider named "DUDE" enters, freezing the player and
 * switching its animator to Talk. After that, E advances sentences. When the DialogManager reports
 * the end while the player is still inside, the Talk animation is cleared and TalkENDED is raised.
 * Movement is not restored here.
 */
using UnityEngine;

public class China_Dude_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;
    public bool TalkENDED;

    // Start is called before the first frame update
    void Start()
    {




    }


    // Update is called once per frame
    void Update()
    {


        if (PlayerIsHere == true && onetime == false)
        {
            // Cleared first so that an end flag left over from an earlier conversation does not
            // finish this one immediately.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;

        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            // Uses the first DialogManager found in the scene, not the dialogManager field.
            FindObjectOfType<DialogManager>().DisplayNextSentence();

        }




        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            Player.GetComponent<Animator>().SetBool("Talk", false);
            TalkENDED = true;
        }


    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;

    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
        }
    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;

        }
    }

}
