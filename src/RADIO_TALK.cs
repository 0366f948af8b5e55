/*
 * Plays a radio message. PlayerIsHere starts true, so the first Update plays the RADIO clip,
 * starts the dialog and sets onetime without any trigger contact, and E then advances the
 * sentences. After the dialog ends with the player still present, it activates TRAINS and sets the
 * BACK_MUSIC AudioSource volume to 0. DestroyRadio destroys this object 1.3 s later if the end
 * state and presence still hold. The trigger callbacks track the Player tag and show the prompt
 * button only before the talk has run.
 */
using System.Collections;
using UnityEngine;

public class RADIO_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public AudioSource RADIO_CLICK;
    public GameObject TRAINS;
    public GameObject BACK_MUSIC;
    public AudioClip RADIO;
    public bool PlayerIsHere = true;

    void Start()
    {

    }

    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            RADIO_CLICK.PlayOneShot(RADIO);
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // This runs every frame after the talk ends, starting a new DestroyRadio coroutine each
        // time until the object is destroyed 1.3 s later.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            StartCoroutine(DestroyRadio());
            TRAINS.SetActive(true);
            BACK_MUSIC.GetComponent<AudioSource>().volume = 0f;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            // Because onetime is never reset, the prompt stays hidden on any entry after the talk
            // has started.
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

    IEnumerator DestroyRadio()
    {
        yield return new WaitForSeconds(1.3f);
        // Checked again after the wait, so leaving the trigger within those 1.3 s keeps the radio
        // alive.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            Destroy(gameObject);
        }
    }
}
