/*
 * Runs a conversation with a Player-tagged character and stages two scene events from the dialog's
 * sentence count. On the first frame of presence it sets the player's TalkF pose, freezes
 * BAM_CONTROLLER and starts the dialog, and E advances it. When DialogManager.SentCount is 2, KADR
 * is shown once and MR_OHARA switches to Show. At 15, BLACK_KADR is shown once and MR_OHARA gets
 * Idle. After the end, CanMoveSlow waits 0.3 s, then restores movement and clears PlayerIsHere,
 * which stops further coroutines from starting.
 */
using System.Collections;
using UnityEngine;

public class RCOP_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public GameObject MR_OHARA;
    private bool MonsterShow;
    private bool BlakKadrShow;
    public GameObject KADR;
    public GameObject BLACK_KADR;

    void Start()
    {

    }

    /// <summary>
    /// MoveSpeed is zeroed alongside CanMove so the controller cannot push the player during the
    /// talk; CanMoveSlow() restores it to 65.
    /// </summary>
    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // This condition holds every frame after the talk, so a new CanMoveSlow() coroutine starts
        // each frame until PlayerIsHere is cleared.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            StartCoroutine(CanMoveSlow());
        }

        // The SentCount checks run every frame whether or not the player is present. The animator
        // flags are rewritten on each frame the count stays at that value, while MonsterShow and
        // BlakKadrShow make each KADR activation happen only once.
        if (dialogManager.SentCount == 15)
        {
            if (!BlakKadrShow)
            {
                BLACK_KADR.SetActive(true);
                BlakKadrShow = true;
            }
            // Idle is set here, but Show is left as it was at count 2.
            MR_OHARA.GetComponent<Animator>().SetBool("Idle", true);
        }

        if (dialogManager.SentCount == 2)
        {
            if (!MonsterShow)
            {
                KADR.SetActive(true);
                MonsterShow = true;
            }
            MR_OHARA.GetComponent<Animator>().SetBool("Show", true);
            MR_OHARA.GetComponent<Animator>().SetBool("Idle", false);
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

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        // The check after the wait skips the unlock if the player left, or if EndConversation was
        // cleared within those 0.3 s.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            // Speed is restored to a fixed 65, not to the value it had before the talk.
            playerMovement.MoveSpeed = 65f;
        }
    }
}
