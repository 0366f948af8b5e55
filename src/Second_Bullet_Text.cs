/*
 * Plays a dialog without input once TimeToTalk is set. It starts the dialog, blocks the linked
 * roulette, and then advances one sentence every 200 physics steps. When the manager signals the
 * end, it sets StopTalk so the dialog cannot restart and allows the roulette again two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Second_Bullet_Text : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public bool TimeToTalk;
    public bool StopTalk;
    private float NextTime;
    public RUSSIAN_RELLETTE RULLETTE;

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
            // 200 steps is 4 s at Unity's default 0.02 s fixed step.
            NextTime = 200;

        }
        // This counts down every step, even when idle; the start branch resets it to 200, so the
        // first sentence is never skipped at once.
        NextTime -= 1;
        if (onetime == true && NextTime < 0 && TimeToTalk == true && StopTalk == false)
        {
            DialogTriggerNext();
            NextTime = 200;
        }

        if (dialogManager.EndConversation == true && TimeToTalk == true)
        {
            onetime = false;
            StopTalk = true;
            TimeToTalk = false;
            // Cleared here so the manager's flag does not run this block again on the next step.
            dialogManager.EndConversation = false;
            StartCoroutine(NowCanE());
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
    private IEnumerator NowCanE()
    {
        yield return new WaitForSeconds(2f);
        RULLETTE.NowWeCanPlay = true;
    }
}
