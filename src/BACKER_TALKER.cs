/*
 * Starts a dialog once, when the object named BACKER enters the trigger. It stops that mover, sets
 * the player idle and hands the Dialog to the DialogManager. After that, E advances sentences
 * while the player stays inside. onetime keeps the start to a single run. Once the manager reports
 * EndConversation, the prompt button hides and TalkIsEND is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BACKER_TALKER : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BACKER playerMovement;
    public bool PlayerIsHere;
    public bool TalkIsEND;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        if (PlayerIsHere && onetime == false)
        {
            // Cleared before the dialog starts, so a true value left from an earlier conversation
            // does not end this one on the same frame.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Idle", true);
            Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            playerMovement.Speed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && PlayerIsHere && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("Idle", false);
            BUTTON.SetActive(false);
            TalkIsEND = true;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "BACKER")
        {
            PlayerIsHere = true;
            // Once the talk has started, entering again does not bring the prompt back.
            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "BACKER")
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
}
