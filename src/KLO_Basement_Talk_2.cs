/*
 * Runs the second basement dialog and, when it ends, plays the Finger animation and hides its talk
 * zone. It stays locked until another script sets EndTalk to false. After that, player contact
 * (reported by PlayerMovement.WeTalkingF) starts the dialog, E advances it, and
 * DialogManager.EndConversation closes it.
 */
using UnityEngine;

public class KLO_Basement_Talk_2 : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime = false;

    public bool EndTalk;

    public Active_by_finger active_By_Finger;
    public GameObject service_elevator;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public GameObject TalkZone;

    private void Start()
    {
        EndTalk = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (playerMovement.WeTalkingF && onetime == false && EndTalk == false)
        {
            var animator = Player.GetComponent<Animator>();
            DialogTrigger();
            onetime = true;
            dialogManager.EndConversation = false;
            animator.SetBool("TalkF", true);
            animator.SetBool("isRUN", false);
            // Movement is blocked through CanMove while MoveSpeed is set to 85, so the new speed
            // only takes effect once CanMove is restored.
            playerMovement.MoveSpeed = 85;
            playerMovement.CanMove = false;
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.E) && playerMovement.WeTalkingF && onetime == true && EndTalk == false)
            {
                FindObjectOfType<DialogManager>().DisplayNextSentence();
            }
        }

        if (dialogManager.EndConversation && playerMovement.WeTalkingF)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            playerMovement.CanMove = true;
            // onetime is true only if this script started the dialog, so a conversation ended
            // elsewhere does not trigger Finger or hide the zone.
            if (onetime == true)
            {
                GetComponent<Animator>().SetBool("Finger", true);
                TalkZone.SetActive(false);
            }

            onetime = false;
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    private void TimeToBlink()
    {
        active_By_Finger.TimeToBlink = true;
        service_elevator.GetComponent<Animator>().SetBool("Open", true);
    }
}
