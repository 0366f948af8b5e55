/*
 * Runs a one-off conversation when the player stands in this object's trigger and presses E, then
 * opens the way onward. The first press freezes the player, turns on the TalkF animation and
 * starts the dialog, and later presses advance it through the scene's DialogManager. When the
 * manager reports EndConversation, CanMoveSlow waits 0.3 s and gives movement back. It then
 * switches on the toilet SCENE_JUMPER, hides LOCKER and plays the OPENED animation. Nothing in
 * this class sets onetime back to false, so the conversation starts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FRESER_TALK_1 : MonoBehaviour
{

    // TALKER ///////////////////////////////
    public Dialog dialog;
    public DialogManager dialogManager;
    /// <summary>
    /// Switches E from starting the dialog to advancing it, and keeps the prompt hidden on later
    /// visits.
    /// </summary>
    public bool onetime;
    public GameObject BUTTON;

    public GameObject Player; //Бам
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    ///////////////////////////////////////
    public GameObject LOCKER;
    public GameObject OPENED_LOCKED;

    public SCENE_JUMPER TOILET_ENTER;

    void Start()
    {

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == false)
        {
            // Cleared before the dialog starts, because onetime becomes true in this same frame. A
            // true value left over from an earlier conversation would otherwise satisfy the end
            // check below at once.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;

            DialogTrigger();
            onetime = true;
        }
        else
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == true)

        { FindObjectOfType<DialogManager>().DisplayNextSentence(); }

        if (dialogManager.EndConversation && PlayerIsHere && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);

            StartCoroutine(CanMoveSlow());
        }

    }

    public void DialogTrigger()
    { FindObjectOfType<DialogManager>().StartDialog(dialog); playerMovement.CanMove = false; }

    private void OnTriggerEnter2D(Collider2D TalkInfo)

    {
        if (TalkInfo.CompareTag("Player"))
        { PlayerIsHere = true;
            if (onetime == false) { BUTTON.SetActive(true); }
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
        // The check is repeated after the 0.3 s delay. Setting PlayerIsHere to false stops the
        // check in Update from starting further coroutines.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;

            TOILET_ENTER.isActive = true;

            LOCKER.SetActive(false);
            OPENED_LOCKED.GetComponent<Animator>().SetBool("OPENED", true);
        }
    }
}
