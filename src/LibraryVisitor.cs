/*
 * Makes a visitor talk on its own once DUDE enters the trigger. FixedUpdate starts the dialog,
 * then advances one sentence whenever the NextTime countdown drops below zero. The visitor stops
 * for good when DialogManager reports the conversation over.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;

public class LibraryVisitor : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;

    private bool StartTalk;
    private bool StopTalk;
    
    private float NextTime;

    void Start()
    {
        onetime = false;
        NextTime = 0f;
    }

    void FixedUpdate()
    {
        if (onetime == false && StartTalk == true && StopTalk == false)
        {
            DialogTrigger();
            onetime = true;
            // NextTime falls by one per physics step, so each sentence stays up for about 200
            // steps, around 4 seconds at a 0.02 s fixed step.
            NextTime = 200;
        }


        NextTime--;
        if (onetime == true && NextTime < 0 && StartTalk == true && StopTalk == false)
        {
            DialogTriggerNext();
            NextTime = 200;
        }

        if (dialogManager.EndConversation)
        {
            onetime = false;
            StopTalk = true;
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

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.name == "DUDE")
        {
            StartTalk = true;
        }
        
    }
}
