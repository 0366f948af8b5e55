/*
 * Lets the player talk to a character. A "Player"-tagged collider entering the trigger sets
 * PlayerIsHere and shows a prompt button while the talk is unused. Pressing E starts the dialog,
 * sets the Talk animation and freezes BAM_CONTROLLER movement; later presses advance sentences.
 * When the DialogManager reports the end, Talk is reset, and after 0.3 s movement returns at speed
 * 65 and PlayerIsHere is cleared, blocking E until the player re-enters. onetime is never cleared,
 * so the dialog runs once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OHARA_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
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
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere==true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // Holds every frame until the coroutine clears PlayerIsHere, so Talk is reset and a new
        // CanMoveSlow starts each frame in that 0.3 s window.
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
            // The speed is restored to a fixed 65, not to whatever value was set before the talk.
            playerMovement.MoveSpeed = 65f;
        }
    }
}
