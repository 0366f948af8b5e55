/*
 * Starts a conversation when E is pressed while the Player-tagged collider is inside. BUTTON is
 * shown on entry until the talk has been started, and later E presses advance the first
 * DialogManager in the scene. After the conversation ends, CanMoveSlow waits 0.3 s, then returns
 * control at MoveSpeed 65 and clears PlayerIsHere, which also stops E from advancing dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DETECT_TERRY_TALK : MonoBehaviour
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
            // Cleared first so that a stale end flag from another conversation cannot trigger the
            // release at once.
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;

        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();

        }

        // While the end condition holds, this starts a new coroutine each frame until CanMoveSlow
        // clears PlayerIsHere.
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
        // Rechecked after the wait because the player may have left the trigger during those 0.3
        // s. In that case movement stays locked.
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            playerMovement.CanMove = true;
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;
        }
    }
}
