/*
 * Runs a one-time radio conversation with the player in this trigger, driving a
 * STAZHER_CONTROLLER. The first E press saves the player's speed, freezes them and starts the
 * dialog, and later presses advance it. Once SentCount is above 3, the player takes a radio pose,
 * and the radio waves and sounds start a single time. When the conversation ends, the radio shuts
 * off once, and after 0.3 seconds CanMoveSlow restores movement and the saved speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class COR_TEXT_SWAT : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject BUTTON;

    public GameObject Player;
    public STAZHER_CONTROLLER playerMovement;

    public bool PlayerIsHere;

    private float movespeed_swat;

    private bool getradio = true;
    private bool getradio2 = true;

    public AudioSource Radio_START;
    public AudioSource Radio_IDLE;
    public GameObject Radio_WAVES;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            // The speed is saved before it is zeroed below. CanMoveSlow puts it back, so the order
            // of these two lines matters.
            movespeed_swat = playerMovement.MOVESPEED;

            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            
            playerMovement.MOVESPEED = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            // SentCount is read before DisplayNextSentence is called for this press. While the
            // condition holds, the radio pose is set again on every press, but getradio keeps the
            // sounds to one start.
            if(dialogManager.SentCount > 3)
            {
                if(getradio == true)
                {
                    Radio_WAVES.SetActive(true);
                    Radio_START.Play();
                    Radio_IDLE.Play();
                    getradio = false;
                }
                

                Player.GetComponent<Animator>().SetBool("Talk", false);
                Player.GetComponent<Animator>().SetBool("Radio", true);
            }
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("Talk", false);
            Player.GetComponent<Animator>().SetBool("Radio", false);
            if (getradio2 == true)
            {
                Radio_WAVES.SetActive(false);
                // On close, Radio_START plays again and the idle sound stops. getradio2 limits
                // this to one run, although the end block repeats every frame until CanMoveSlow
                // clears PlayerIsHere.
                Radio_START.Play();
                Radio_IDLE.Stop();
                getradio2 = false;
            }
            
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
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            // Writes back the value saved on the first press, replacing any speed set on the
            // controller during the talk.
            playerMovement.MOVESPEED = movespeed_swat;
        }
    }
}
