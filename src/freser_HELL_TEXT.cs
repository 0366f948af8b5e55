/*
 * Runs a timed dialog once a collider named FRESER enters the trigger. It advances one sentence
 * every 200 fixed steps, and the object destroys itself when the DialogManager reports
 * EndConversation.
 */
using UnityEngine;
using UnityEngine.UI;

public class freser_HELL_TEXT : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public bool PlayerIsHere;
    float NextTime;

    void Start()
    {
    }

    void FixedUpdate()
    {
        // EndConversation is cleared first so a true value left from an earlier conversation does
        // not destroy this object at once below.
        if(!onetime && PlayerIsHere){dialogManager.EndConversation = false; DialogTrigger(); onetime = true; NextTime = 200;}
        
        // Counts fixed steps; with the default 0.02 s timestep, 200 steps are about 4 seconds.
        NextTime--;
        if(onetime && NextTime < 0  && PlayerIsHere){DialogTriggerNext(); NextTime = 200;}
  
        if(dialogManager.EndConversation & PlayerIsHere)
        {
            onetime = false;
            Destroy(gameObject);
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }
    public void DialogTriggerNext()
    {
        FindObjectOfType<DialogManager>().DisplayNextSentence();
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name  == "FRESER")
        {PlayerIsHere = true;}
                 
    }
}
