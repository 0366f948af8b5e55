/*
 * Starts a conversation the first time an object named DUDE enters this trigger, freezing the
 * player and setting a talking animation. E then advances the lines through DialogManager. When
 * the manager reports the end while the player is still inside the zone, movement is restored and
 * TalkZone is switched off. The onetime flag keeps the conversation from restarting on later
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Elevator_ShtrausTalk : MonoBehaviour
{
    public Text NAME;
    public Text Spetch;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public GameObject WoodMonster;
    public GameObject TalkZone;
    bool PlayerIsHere;


    private void Start()
    {
        NAME.text = "";
        Spetch.text = "";
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {

        // Matching is by object name, not by tag, so the player object must be named exactly DUDE.
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
            // Clearing the flag on entry keeps an earlier conversation's end from releasing the
            // player here at once.
            dialogManager.EndConversation = false;
        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;
        }
    }

    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 85;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
            
        }
        if (Input.GetKeyDown(KeyCode.E) && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();

        }
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            playerMovement.CanMove = true;
            TalkZone.SetActive(false);

        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false; // ограничение перемещения
    }
}
