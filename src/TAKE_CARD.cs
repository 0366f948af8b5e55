/*
 * Handles a repeatable talk in a trigger zone. With the player inside, E starts the dialog and
 * freezes movement, and later presses advance it. The player's animator gets GasCharging or Talk
 * depending on GAS_IS_ON, which is read again at the end to clear the matching flag. At the end,
 * onetime is reset so the talk can run again, and a coroutine restores movement at speed 65 after
 * 0.3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TAKE_CARD : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    void Start()
    {

    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            // GAS_IS_ON is read again at the end. If it changes during the dialog, the other flag
            // is cleared and the one set here stays on.
            if (playerMovement.GAS_IS_ON == true)
            {
                Player.GetComponent<Animator>().SetBool("GasCharging", true);
            }
            else
            {
                Player.GetComponent<Animator>().SetBool("Talk", true);
            }
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // onetime is cleared in the same frame, so this block runs once per conversation and
        // starts a single coroutine.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            if (playerMovement.GAS_IS_ON == true)
            {
                Player.GetComponent<Animator>().SetBool("GasCharging", false);
            }
            else
            {
                Player.GetComponent<Animator>().SetBool("Talk", false);
            }
            StartCoroutine(CanMoveSlow());
            // This allows another conversation. Because CanMoveSlow clears PlayerIsHere, the
            // player must leave and re-enter the trigger first, unless E is pressed within the 0.3
            // s wait.
            onetime = false;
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
            // The prompt appears only when no talk is in progress.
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
            playerMovement.MoveSpeed = 65;
        }
    }
}
