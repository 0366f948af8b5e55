/*
 * Plays a dialog without input: the first physics step starts it, and every 200 fixed steps after
 * that the next sentence is shown, until DialogManager reports the end. Every step also lowers
 * Back_Music's volume, and three seconds after Start, MusicUnMute lets this object's own
 * AudioSource rise. Inside FixedUpdate, Time.deltaTime is the fixed step, so at Unity's default of
 * 0.02 seconds, 200 steps last four seconds and both fades change by 0.5 per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class I_DAVIS_TALK : MonoBehaviour
{
   
    public GameObject Back_Music;
    // Start is called before the first frame update
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    bool talkisended;
    private bool MusicUnMuter = false;
    void Start()
    {
        onetime = false;
        NextTime = 0f;
        
        StartCoroutine(MusicUnMute());
        
    }

    void FixedUpdate()
    {

        if (!onetime)
        {
            
            DialogTrigger();
            onetime = true;
            NextTime = 200;

        }
        // Counts fixed steps, not seconds, so changing the fixed timestep changes the sentence
        // pace.
        NextTime = NextTime - 1;
        if (onetime && !talkisended && NextTime < 0)
        {
            DialogTriggerNext();
            NextTime = 200;
        }
            
        if (dialogManager.EndConversation)
        {
            onetime = true;
            talkisended = true;
        }

        Back_Music.GetComponent<AudioSource>().volume = Back_Music.GetComponent<AudioSource>().volume - 0.5f * Time.deltaTime;

        if (MusicUnMuter)
        {
             GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.5f * Time.deltaTime;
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

    IEnumerator MusicUnMute()
    {
        yield return new WaitForSeconds(3f);
        MusicUnMuter = true;
    }

    IEnumerator DestroyMe()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }


}
