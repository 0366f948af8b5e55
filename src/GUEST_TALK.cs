/*
 * Runs a one-time conversation while the player stands in this trigger. On the first frame with
 * the player present, Update saves and zeroes the movement speed, locks movement, switches the
 * player animator to talking and starts the dialog; after that, pressing E advances sentences.
 * When the dialog manager reports the end, ShowFaller waits 0.3 seconds and reveals the light and
 * faller objects. GUEST_LIGHT later calls RELEASE_PLayer to give movement back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUEST_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;

    public GameObject office_sound_3;
    public STAZHER_CONTROLLER playerMovement;

    public bool PlayerIsHere;
    public GameObject LIGHT;
    public GameObject FALLER;

    private float movespeed_swat;
    // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerIsHere && !onetime)
        {
            movespeed_swat = playerMovement.MOVESPEED;
            // Cleared before the dialog starts, so an end flag left over from an earlier
            // conversation cannot trigger ShowFaller at once.
            dialogManager.EndConversation = false;
            office_sound_3.SetActive(true); 
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("TalkGUN", true);
            playerMovement.MOVESPEED = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
            
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {
            // Looks up the first active DialogManager in the scene rather than using the
            // dialogManager field.
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        
  
        
        // This is true on every frame after the dialog ends, so a new ShowFaller coroutine starts
        // each frame until PlayerIsHere is cleared.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
         StartCoroutine(ShowFaller());   
        }
        
        
        
    }

    public void RELEASE_PLayer()
    {
        playerMovement.CanMove = true; Player.GetComponent<Animator>().SetBool("TalkGUN", false);
        PlayerIsHere = false;
        playerMovement.MOVESPEED = 220;
        playerMovement.isAiming = false;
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

        // The prompt button appears only before the conversation has run; re-entering afterwards
        // shows nothing.
        if (onetime==false)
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
        
   
    
    IEnumerator ShowFaller()
    {
      yield return new WaitForSeconds(0.3f);
        // Checks both conditions again after the delay, so leaving the trigger within 0.3 seconds
        // cancels the reveal. The first coroutine that passes clears PlayerIsHere, so the others
        // queued behind it do nothing.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
            LIGHT.SetActive(true);
            FALLER.SetActive(true);
         
        }
    }
    
}
