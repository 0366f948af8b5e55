/*
 * Runs a one-time conversation once a Player-tagged object enters the trigger. On the first frame
 * of presence it shows the prompt, sets the player's Talk pose, halts WALKER_CONTROLLER and starts
 * the dialog, and E advances the sentences. When DialogManager reports the end while the player is
 * still inside, Talk is cleared and CanMoveSlow starts. After 0.3 s, CanMoveSlow re-enables
 * movement, sets the speed to 65 and clears PlayerIsHere.
 */
using System.Collections;
using UnityEngine;

public class RECEPTION_GIRL : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public WALKER_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    void Start()
    {

    }

    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            BUTTON.SetActive(true);
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            // MoveSpeed is set to zero as well as CanMove; CanMoveSlow() restores a fixed 65, not
            // the previous value.
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // This holds every frame until CanMoveSlow clears PlayerIsHere, so several 0.3 s
        // coroutines can start. Only those that still find the end state with the player present
        // act, and their writes are identical.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            Player.GetComponent<Animator>().SetBool("Talk", false);
            StartCoroutine(CanMoveSlow());
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            // onetime is never reset, so after the talk the prompt stays hidden on later entries.
            if (!onetime)
            {
                BUTTON.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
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
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65f;
        }
    }
}
