/*
 * Plays its dialog on its own once TimeToTalk is set from outside, advancing one sentence every
 * 200 fixed steps while RULLETTE's NowWeCanPlay is held false. When the conversation ends,
 * StopTalk blocks any replay, and NowCanE gives play back to RULLETTE after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Third_Bullet_Text : MonoBehaviour
{

   
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    private float NextTime;

    public bool TimeToTalk;
    public bool StopTalk;

    public RUSSIAN_RELLETTE RULLETTE;

    

   void Start()
    {

        NextTime = 0;
        
    }

   
    void FixedUpdate()
    {
        
        if (!onetime && TimeToTalk && !StopTalk){
            // Cleared before starting so that a leftover end flag from another conversation does
            // not end this one in the same step.
            dialogManager.EndConversation = false;
            RULLETTE.NowWeCanPlay = false;
            DialogTrigger();
            onetime = true;
            NextTime = 200;

        }
        NextTime--;
        if (onetime & NextTime < 0 && TimeToTalk && !StopTalk){
            DialogTriggerNext();
            NextTime = 200;
        }
        if(dialogManager.EndConversation & TimeToTalk){
            onetime = false;
            StopTalk = true;
            TimeToTalk = false;
            dialogManager.EndConversation = false;
            StartCoroutine(NowCanE());
        }
    }
    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        
    }
    public void DialogTriggerNext(){

        FindObjectOfType<DialogManager>().DisplayNextSentence();
        

    }
    IEnumerator NowCanE(){
        yield return new WaitForSeconds(2f);
        RULLETTE.NowWeCanPlay = true;
    }

}
