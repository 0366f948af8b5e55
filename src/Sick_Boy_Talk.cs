/*
 * Runs a one-time talk when the player is inside this trigger and presses E. It sets TalkF,
 * freezes movement and starts the dialog; later E presses advance it. Entering shows the prompt
 * only before the first talk, and leaving hides it. After the end, a check 0.3 s later restores
 * movement at speed 65 and clears PlayerIsHere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sick_Boy_Talk : MonoBehaviour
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
           Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // True on every frame after the end, so coroutines pile up; the first one to finish clears
        // PlayerIsHere, and the rest then do nothing.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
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
            // onetime is never reset, so the prompt does not return, and later E presses inside
            // the zone only call DisplayNextSentence.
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
