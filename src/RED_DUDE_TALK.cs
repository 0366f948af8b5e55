/*
 * Runs one character's talk scene. The methods Breathe, Breathe2, EndWalk and STEP play animations
 * and sounds, and Breathe also shows the prompt button and allows talking. Once talking is
 * allowed, the first E press starts the dialog and each later press moves to the next sentence.
 * When the DialogManager reports that the conversation has ended, the character plays its leaving
 * animation after a short delay and hides the prompt. At Start the dialog's name and sentence
 * arrays are replaced in place with their localized text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleLocalization;

public class RED_DUDE_TALK : MonoBehaviour
{
    public GameObject BUTTON;
    bool Start_Talk;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public music_Man_Hole2 music_Man_Hole2;
    public AudioSource WoodStep;
    public GameObject ProblemLight;

    public string LocalizationNAMEKey;
    public string LocalizationSENTENSEKey;

    void Start()
    {
        LocalizeNAME();
        ProblemLight.SetActive(true);
    }

    void Update()
    {
        // The first press needs Start_Talk from Breathe; onetime then sends every later press to
        // the branch below.
        if (Input.GetKeyDown(KeyCode.E) && Start_Talk && !onetime)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else
        if (Input.GetKeyDown(KeyCode.E) && onetime)
        {
            // The sentence is advanced on whatever DialogManager the scene search finds, while
            // SentCount is read from the assigned dialogManager field.
            FindObjectOfType<DialogManager>().DisplayNextSentence();
            // When the manager's SentCount reaches 2, the character starts its turn animation.
            if (dialogManager.SentCount == 2)
            {
                GetComponent<Animator>().SetBool("Turn", true);
            }
        }


        if (dialogManager.EndConversation && onetime)
        {
            StartCoroutine(GoAway());
        }
    }



    private IEnumerator GoAway()
    {
        yield return new WaitForSeconds(0.3f);
        // The condition is checked again after the 0.3 s wait, so a conversation restarted in that
        // gap does not send the character away.
        if (dialogManager.EndConversation && onetime)
        {
            this.GetComponent<Animator>().SetBool("Go_Away", true);
            BUTTON.SetActive(false);
        }
    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    void Breathe ()
    {
        GetComponent<Animator>().SetBool("Talk", true);
        BUTTON.SetActive(true);
        // Without this flag the E key does nothing, because both Update branches need either
        // Start_Talk or onetime.
        Start_Talk = true;
    }

    void Breathe2()
    {
        GetComponent<Animator>().SetBool("Turn_Talk", true);
    }

    void EndWalk()
    {
        // Tells the music object to switch its Cains flag, then hides this sprite without
        // destroying it.
        music_Man_Hole2.Cains = true;
        GetComponent<Renderer>().enabled = false;
    }

    void STEP()
    {
        WoodStep.Play();
    }

    public void LocalizeNAME()
    {
        // Each entry starts as a localization key and is overwritten with its translated text.
        // After this loop the arrays hold display text, not keys.
        for (int i = 0; i < dialog.name.Length; i++)
        {
            LocalizationNAMEKey = dialog.name[i];
            dialog.name[i] = LocalizationManager.Localize(LocalizationNAMEKey);
        }

        for (int i = 0; i < dialog.sentences.Length; i++)
        {
            LocalizationSENTENSEKey = dialog.sentences[i];
            dialog.sentences[i] = LocalizationManager.Localize(LocalizationSENTENSEKey);
        }
    }
}
