/*
 * Runs a one-time talk while the player stands in this trigger. The prompt BUTTON shows on entry
 * until the talk starts, the first E press freezes the player and starts the dialog, and later
 * presses advance it. After the conversation ends, CanMoveSlow waits 0.3 seconds, then restores
 * movement and clears PlayerIsHere so the end block stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CORRIDORNY_STREET_TALK : MonoBehaviour
{
    public GameObject Back_Music;
    public GameObject Elevator_Black;
    public int Elevator_Black_Alpha;
    public Image ElevatorImageAlpha;
    private bool sceneisend;
    bool sceneisbegin = true;

    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject BUTTON;

    public GameObject Player;
    public WALKER_CONTROLLER playerMovement;

    public bool PlayerIsHere;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);

            // Movement is blocked in two ways, by zeroing MoveSpeed and by clearing CanMove.
            // CanMoveSlow restores both, setting speed to the fixed value 65 rather than the
            // earlier value.
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // This runs every frame after the end, so several CanMoveSlow coroutines start; the first
        // one clears PlayerIsHere, which stops the rest.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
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

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;

            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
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
        // The flags are rechecked after the wait, so a coroutine that finds PlayerIsHere already
        // cleared, or the conversation reopened, leaves movement as it is.
        if(dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;
        }
    }
}
