/*
 * Starts a dialog as soon as the object named DUDE enters this trigger, with no key press, and
 * freezes the player in a talking pose. While the player stays inside, E advances the sentences.
 * When the conversation ends, the player can move again at speed 85, this collider turns off, and
 * KAMERNAN's animator gets Klo. Separately, the first frame on which DialogManager's SentCount
 * equals 1 spawns one Knocker at KnockerPoint2_0 with a knock sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CELL_04_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject Player;

    public PlayerMovement playerMovement;

    public GameObject Knocker;
    public Transform KnockerPoint2_0;

    public bool PlayerIsHere;

    private bool knockstop;

    public GameObject KAMERNAN;

    [Header("Sounds")]
    public AudioSource KnockSound;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);

            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);

            // Turning off the collider stops new enter and exit events. Clearing PlayerIsHere
            // keeps this block from running again on the next frame.
            GetComponent<Collider2D>().enabled = false;
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 85;

            KAMERNAN.GetComponent<Animator>().SetBool("Klo", true);
        }
        // The single & on two bools gives the same result as &&. knockstop limits the spawn to
        // one, even if SentCount stays at 1 for many frames.
        if (knockstop == false & dialogManager.SentCount == 1)
        {
            Instantiate(Knocker, KnockerPoint2_0.position, KnockerPoint2_0.rotation);
            KnockSound.Play();
            knockstop = true;
        }
    }

    /// <summary>
    /// Nothing in this class starts CanMoveSlow.
    /// </summary>
    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.1f);
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 85;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
        }
    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;
        }
    }
}
