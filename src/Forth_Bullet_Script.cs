/*
 * Plays a dialog that advances on its own timer once TimeToTalk is set, and pauses the roulette
 * game by clearing RULLETTE.NowWeCanPlay. FixedUpdate starts the dialog, then shows the next
 * sentence every 200 fixed steps. When the DialogManager reports EndConversation, it sets StopTalk
 * so the dialog never runs again.
 */
using UnityEngine;

public class Forth_Bullet_Script : MonoBehaviour
{

    // TALKER ///////////////////////////////
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public bool TimeToTalk;
    public bool StopTalk;
    float NextTime;
    public RUSSIAN_RELLETTE RULLETTE;

    // Start is called before the first frame update
    void Start()
    {
        NextTime = 0;
    }

    void FixedUpdate()
    {
        if (onetime == false && TimeToTalk == true && StopTalk == false)
        {
            dialogManager.EndConversation = false;
            RULLETTE.NowWeCanPlay = false;

            DialogTrigger();
            onetime = true;
            NextTime = 200;
        }

       
        // Counts fixed steps: from 200 it takes 201 steps to fall below 0, about 4 s at a 0.02 s
        // fixed step.
        NextTime= NextTime - 1;

        if (onetime == true && NextTime < 0 && TimeToTalk == true && StopTalk == false)
        {
            DialogTriggerNext();
            NextTime = 200;
        }

        if(dialogManager.EndConversation && TimeToTalk == true)
        {
            StopTalk = true;
            TimeToTalk = false;
           dialogManager.EndConversation = false;
        }
    }

    public void DialogTrigger()
    { FindObjectOfType<DialogManager>().StartDialog(dialog);}
    public void DialogTriggerNext()
    { FindObjectOfType<DialogManager>().DisplayNextSentence(); }

}
