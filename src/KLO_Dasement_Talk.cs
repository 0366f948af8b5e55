/*
 * Runs the first basement dialog once. Player contact (PlayerMovement.WeTalkingF) starts it, and E
 * advances each sentence through DialogManager. When the conversation ends, the player is freed
 * and EndTalk is set, which KLO_Basement_Guard watches before moving on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Rendering;
using Cinemachine;
using Random = UnityEngine.Random;

public class KLO_Dasement_Talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime = false;

    public bool EndTalk;

    public GameObject Player;
    public PlayerMovement playerMovement;
    public GameObject TalkZone;

    private void Start()
    {
        EndTalk = false;
    }

    // Update is called once per frame
    private void Update()
    {
        

        // EndTalk starts false, so this opens the dialog on the first frame of contact; onetime
        // then routes later frames to the E branch.
        if (playerMovement.WeTalkingF && onetime == false && EndTalk == false)
        { 
            var animator = Player.GetComponent<Animator>();
            DialogTrigger();
            onetime = true;
            dialogManager.EndConversation = false;
            animator.SetBool("TalkF", true);
            animator.SetBool("isRUN", false);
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
            onetime = false;
            // Setting EndTalk blocks both branches above for good, so the dialog cannot restart.
            EndTalk = true;
        }
    }


    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

}
