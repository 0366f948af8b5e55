/*
 * Starts a dialog as soon as PlayerIsHere is true and shows a button object; each E press then
 * advances one sentence. Once the shared DialogManager reports the conversation ended, a
 * 0.3-second coroutine clears PlayerIsHere. onetime stays true, so the dialog does not restart.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using UnityEngine.Animations;

public class MR_SHIFTY_SPEAK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public bool PlayerIsHere;



    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
        if (PlayerIsHere && onetime == false)
        {
            BUTTON.SetActive(true);
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // This holds every frame until the coroutine clears PlayerIsHere, so a new ForgetPlayer
        // starts each frame in that window; each one rechecks the flags after its delay.
        if (dialogManager.EndConversation == true && PlayerIsHere && onetime == true)
        {
            
            StartCoroutine(ForgetPlayer());
        }
        
    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }


    private IEnumerator ForgetPlayer()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && PlayerIsHere)
        {
            PlayerIsHere = false;
        }
    }
}
