/*
 * Stages a stranger encounter. Start localizes the dialog's name and sentence keys in place and
 * destroys RED_DUDE. Breathe, which is not called here, plays the breathe animation, shows the
 * prompt and allows talking. E starts the dialog once, and later presses advance it. After
 * DialogManager reports the end, a 0.3 s coroutine activates Stranger_JUMP, sets the music
 * object's StopPlay_BACK2 flag and hides the prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class STRANGER_SHOW : MonoBehaviour
{
    public GameObject BUTTON;
    bool Start_Talk;
   public GameObject Stranger_JUMP;
   public GameObject RED_DUDE;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime = false;
    public music_Man_Hole2 music_Man_Hole2_;

    public string LocalizationNAMEKey;
    public string LocalizationSENTENSEKey;

    void Start()
    {
        LocalizeNAME();
        Destroy(RED_DUDE);
    }

    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && Start_Talk==true && onetime==false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime=true;
        }else
            if (Input.GetKeyDown(KeyCode.E) && onetime==true)
            {
            // Advancing checks only onetime, not Start_Talk.
            FindObjectOfType<DialogManager>().DisplayNextSentence();     
            }

      // onetime is never reset here. Once the conversation ends, a MUSIC coroutine starts every
      // frame, and each one repeats the same activations.
      if (dialogManager.EndConversation && onetime==true) 
      {
        StartCoroutine(MUSIC());
      }
      

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

        void Breathe()
    {
      GetComponent<Animator>().SetBool("BREATHE",true);
      BUTTON.SetActive(true);
      Start_Talk=true;
    }

/// <summary>
/// Each entry is replaced with its localized text, so the keys are lost. A second call would look
/// up the already-localized text as keys.
/// </summary>
public  void LocalizeNAME()
    {
        for (int i = 0; i < dialog.name.Length; i++)
        {
            LocalizationNAMEKey = dialog.name[i];
            dialog.name[i] = Assets.SimpleLocalization.LocalizationManager.Localize(LocalizationNAMEKey);
        }

        for (int i = 0; i < dialog.sentences.Length; i++)
        {
            LocalizationSENTENSEKey = dialog.sentences[i];
            dialog.sentences[i] = Assets.SimpleLocalization.LocalizationManager.Localize(LocalizationSENTENSEKey);
        }

    }

IEnumerator MUSIC()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && onetime==true) 
        {
        Stranger_JUMP.SetActive(true) ;
        music_Man_Hole2_.StopPlay_BACK2=true;
        BUTTON.SetActive(false);
      }
    }
}
