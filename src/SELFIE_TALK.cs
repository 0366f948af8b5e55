/*
 * Starts a dialog when E is pressed with the player in range, freezing the player and switching on
 * the queen light; later presses advance the sentences. Once the dialog manager reports the
 * conversation has ended, a short delayed check reverses the music and swaps the party scene for
 * the selfie scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SELFIE_TALK : MonoBehaviour
{

    public GameObject SELFIE_SCENE;
    public GameObject PARTY_SCENE;
    

    public BACK_CONTROLL Music_Controller;
    
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public QUEEN_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public GameObject QUEEN_LIGHT;

    void Start(){}
    
    void Update()
    {
        // onetime splits E into a start-dialog press and next-sentence presses; it is not cleared
        // in this class, so the dialog starts once.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk",true);
            QUEEN_LIGHT.SetActive(true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // A new coroutine starts on every frame this condition holds. Each one rechecks after 0.3
        // seconds and swaps scenes only if the conversation is still over and the player is still
        // present.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            StartCoroutine(ShowSelfie());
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
            if (!onetime)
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

    IEnumerator ShowSelfie()
    {
        yield return new WaitForSeconds(0.3f);
        
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            Music_Controller.REVERSE_MUSIC = true;
            SELFIE_SCENE.SetActive(true);
            PARTY_SCENE.SetActive(false);

        }
    }
}
