/*
 * Runs a seated conversation while the DUDE object is inside the trigger. On the first frame of
 * presence it sets the player's SitOn_Chair pose, locks PlayerMovement and starts the dialog, and
 * E then advances it. Because onetime is never reset here, the dialog plays only once. When
 * DialogManager reports the end while DUDE is still inside, the sit pose is cleared, StandOn_Chair
 * is set, movement is unlocked, and talkIsEnded and KeyIsTaken are raised.
 */
using UnityEngine;

public class Professor_Talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;
    public bool talkIsEnded;
    private bool StanUp;
    public bool KeyIsTaken;

    void Start()
    {

    }

    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("SitOn_Chair", true);
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // This holds on every frame after the end for as long as DUDE stays inside, so the unlock
        // and flags are rewritten each frame, and StanUp limits setting StandOn_Chair to one time.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            Player.GetComponent<Animator>().SetBool("SitOn_Chair", false);
            if (!StanUp)
            {
                Player.GetComponent<Animator>().SetBool("StandOn_Chair", true);
                StanUp = true;
            }
            playerMovement.CanMove = true;
            talkIsEnded = true;
            KeyIsTaken = true;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;
        }
    }
}
