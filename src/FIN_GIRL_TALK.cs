using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a dialogue at once because PlayerIsHere defaults to true, then shows DAVIL_JUMPER when it
/// ends.
/// </summary>
public class FIN_GIRL_TALK : MonoBehaviour
{
    public Dialog dialog;
    public bool PlayerIsHere = true;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject DAVIL_JUMPER;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // onetime keeps StartDialog from being called more than once.
        if (PlayerIsHere && !onetime)
        {
            // Clears the previous conversation's end flag so the check below does not fire
            // immediately.
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
          
        else if (Input.GetKeyDown(KeyCode.E)
        && PlayerIsHere && onetime)
        {
          FindObjectOfType < DialogManager > ().DisplayNextSentence();  
        }
        if(dialogManager.EndConversation && PlayerIsHere && onetime)
        {
           // Runs every frame while the conversation is ended, so many ShowDevilJumper coroutines
           // may start.
           StartCoroutine(ShowDevilJumper());
        }
    }
    public void DialogTrigger()
  {
    FindObjectOfType<DialogManager>().StartDialog(dialog);
  } 
  IEnumerator ShowDevilJumper()
  {
       yield return new WaitForSeconds(0.3f);
       // Checked again after 0.3 seconds, so a conversation restarted in the meantime does not
       // trigger the reveal.
       if(dialogManager.EndConversation && PlayerIsHere)
       {
           DAVIL_JUMPER.SetActive(true);
           BUTTON.SetActive(false);
       }
  }
}
