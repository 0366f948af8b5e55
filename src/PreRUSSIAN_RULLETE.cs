/*
 * Stages a roulette scene for the DUDE object. Entering the trigger before the roulette is over
 * freezes movement, turns off the light and hides the player sprite. LetsBEGIN then plays a horror
 * sound, waits 2 s, marks the player present and shows the light and the roulette. Update starts
 * the dialog once and advances it with E, and when it ends it sets letsRoll on RIPPER_OFFICER a
 * single time. Once rulletteisover is true, the light and roulette are hidden, the player sprite
 * and SUP_C_GROUP are shown, and LetsEND restores the light and movement 2 s later.
 */
using System.Collections;
using UnityEngine;

public class PreRUSSIAN_RULLETE : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;
    public bool TalkENDED;
    public GameObject GLIGHT;
    public GameObject RULETTE;
    public RIPPER_OFFICER rIPPER_OFFICER;
    public bool rulletteisover;
    public GameObject SUP_C_GROUP;

    [Header("Sounds")]
    public AudioSource Horror_1;

    /// <summary>
    /// Starts true and is cleared by the teardown block, so the teardown and LetsEND run only once.
    /// </summary>
    private bool lightOUT = true;

    void Start()
    {

    }

    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // TalkENDED makes this run once, so letsRoll is set a single time even though the end
        // state persists over many frames.
        if (dialogManager.EndConversation && PlayerIsHere && !TalkENDED)
        {
            TalkENDED = true;
            rIPPER_OFFICER.letsRoll = true;
        }

        // Uses the non-short-circuit & on two bools; the result is the same as with &&.
        if (rulletteisover & lightOUT)
        {
            GLIGHT.SetActive(false);
            RULETTE.SetActive(false);
            StartCoroutine(LetsEND());
            Player.GetComponent<SpriteRenderer>().enabled = true;
            lightOUT = false;
            SUP_C_GROUP.SetActive(true);
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // The rulletteisover check stops a re-entry after the roulette from replaying the intro.
        if (TalkInfo.name == "DUDE" & !rulletteisover)
        {
            playerMovement.CanMove = false;
            GLIGHT.SetActive(false);
            Player.GetComponent<SpriteRenderer>().enabled = false;
            StartCoroutine(LetsBEGIN());
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = false;
        }
    }

    IEnumerator LetsBEGIN()
    {
        Horror_1.Play();
        yield return new WaitForSeconds(2f);
        // PlayerIsHere is set only after the 2 s delay, so Update cannot start the dialog until
        // the light and roulette are on.
        PlayerIsHere = true;
        GLIGHT.SetActive(true);
        RULETTE.SetActive(true);
    }

    IEnumerator LetsEND()
    {
        yield return new WaitForSeconds(2f);
        PlayerIsHere = false;
        GLIGHT.SetActive(true);
        playerMovement.CanMove = true;
    }
}
