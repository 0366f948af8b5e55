/*
 * Starts a talk with a character as soon as a "Player"-tagged collider enters the trigger, with no
 * key press needed. It sets the Talk animation and freezes the WALKER_CONTROLLER, and each E press
 * then advances a sentence. When the DialogManager reports the end, Talk is reset, and after 0.3 s
 * movement returns at speed 65 and PlayerIsHere is cleared. onetime is never cleared, so the talk
 * happens once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PAPER_GIRL_TALK : MonoBehaviour
{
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

        // Runs on the first frame after entry, so the prompt button shown by the trigger handler
        // is only briefly relevant before the dialog opens.
        if (PlayerIsHere == true && onetime == false)
        {

            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // Holds each frame until the coroutine clears PlayerIsHere, so several CanMoveSlow
        // coroutines may start; each rechecks both flags after the delay.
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


    private void OnTriggerEnter2D(Collider2D TalkInfo)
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

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {

            playerMovement.CanMove = true;
            PlayerIsHere = false;
            // The speed is set to a fixed 65 rather than restored from a saved value.
            playerMovement.MoveSpeed = 65f;
        }
    }
}
