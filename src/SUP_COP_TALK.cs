/*
 * Conversation with a BAM_CONTROLLER player, detected by the Player tag. Entering shows the prompt
 * until the first talk. E starts the dialog only while rESPAWN_BAM_3.FUNKYMONSTERALIVE is false,
 * freezing the player. Later presses advance it, and reaching sentence count 3 hands over the card
 * once. After the end, a 0.3 s coroutine restores movement at 65 and shows GAS_BUTTON.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SUP_COP_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime = false;
    public GameObject BUTTON;
    public GameObject GAS_BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public AudioSource PICKUP;
    public GameObject KEY;
    public GameObject CARD;
    public GameObject NO_CARD;
    public GameObject YES_CARD;
    public RESPAWN_BAM_3 rESPAWN_BAM_3;
    bool doit=true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The monster check applies only to starting. Advancing an open conversation ignores it.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==false && !rESPAWN_BAM_3.FUNKYMONSTERALIVE)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF",true);
            playerMovement.MoveSpeed=0;
            playerMovement.CanMove=false;
            DialogTrigger();
            onetime=true;
        }else
            if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime==true)
            {
                FindObjectOfType<DialogManager>().DisplayNextSentence();
                 // SentCount is read after advancing, so it counts this press. doit keeps the
                 // pickup from repeating if the count stays at 3.
                 if (dialogManager.SentCount==3 && doit==true)
                 {
                 PICKUP.Play();
                 KEY.SetActive(false);
                 CARD.SetActive(true);
                 NO_CARD.SetActive(false);
                 YES_CARD.SetActive(true);
                 doit=false;
                }     
            }
         // This starts a coroutine every frame after the end while the player is in range, until
         // one clears PlayerIsHere.
         if (dialogManager.EndConversation && PlayerIsHere && onetime==true) 
         {
            Player.GetComponent<Animator>().SetBool("TalkF",false); 
            StartCoroutine(CanMoveSlow());
         }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove=false;
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            // The prompt is offered only before the first conversation, because onetime is never
            // reset.
            if(onetime==false)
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
            // Leaving also stops E from advancing an open conversation.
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
           playerMovement.MoveSpeed=65;
           GAS_BUTTON.SetActive(true);
        }
        
    }

}
