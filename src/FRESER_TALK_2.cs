/*
 * The middle step of a chain of scripted talks: the player stands in the trigger and presses E,
 * but only while TALK_IS_ACTIVE is true. The first E press freezes the player and starts the
 * dialog, and later presses advance it. When the DialogManager reports EndConversation,
 * CanMoveSlow waits 0.3 s and returns movement. It then marks TALK_IS_ENDED, shows Impulsiner with
 * a burst of smoke, switches on FRESER_TALK_3 and turns _JUMPER off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FRESER_TALK_2 : MonoBehaviour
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
    public bool TALK_IS_ENDED;

    public ParticleSystem smokeShake;
    public GameObject Impulsiner;
    public FRESER_TALK_3 tALK_3;

    public SCENE_JUMPER _JUMPER;


    void Start()
    {


    }
    void Update()
    {
        // Only this first press needs TALK_IS_ACTIVE; the advance branch below needs just
        // PlayerIsHere and onetime.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == false && TALK_IS_ACTIVE)
        {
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
        // While TALK_IS_ACTIVE is false, entering is ignored, so a player already inside when it
        // turns true must leave and re-enter to be counted.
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


    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;

            TALK_IS_ENDED = true;

            Impulsiner.SetActive(true);
            // Emits 100 smoke particles at once.
            smokeShake.Emit(100);

            tALK_3.TALK_IS_ACTIVE = true;

            _JUMPER.isActive = false;
        }
    }
}
