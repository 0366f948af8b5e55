/*
 * Final talk of the chain, started automatically rather than by E. Once FRESER_TALK_2 sets
 * TALK_IS_ACTIVE, the next Update freezes the player, starts the TalkF and TAKE animations and
 * opens the dialog. E then advances the sentences. When the DialogManager reports EndConversation,
 * CanMoveSlow waits 0.3 s, returns movement and sets DoIt on FROM_BAM_TO_FRESER, which starts that
 * script's fade and camera switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FRESER_TALK_3 : MonoBehaviour
{

    // TALKER ///////////////////////////////
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;

    public GameObject Player; //Бам
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    ///////////////////////////////////////
    public bool TALK_IS_ACTIVE;

    public FROM_BAM_TO_FRESER _FRESER;

    void Start()
    {

    }
    void Update()
    {

        // No key press or trigger is needed; onetime makes this branch run on a single frame.
        if (onetime == false  && TALK_IS_ACTIVE)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            GetComponent<Animator>().SetBool("TAKE", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;

            DialogTrigger();
            // Set here because the player may not be in the trigger when the talk starts, and both
            // the E-advance and end checks require it.
            PlayerIsHere = true;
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
        if (TalkInfo.CompareTag("Player") && TALK_IS_ACTIVE)
        {
            PlayerIsHere = true;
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

    private void HAVEGUN()
    {
        GetComponent<Animator>().SetBool("HAVE", true);
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;

            // FROM_BAM_TO_FRESER only acts on DoIt while its own isActive is true.
            _FRESER.DoIt = true;
        }
    }

}
