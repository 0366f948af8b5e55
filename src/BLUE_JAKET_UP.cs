/*
 * Plays a wake-up scene with a one-off dialog. When Triggered becomes true, the get-up animation,
 * sound and light start once. The first E press starts the dialog through DialogManager with a
 * greeting sound, and later presses advance it. After the manager reports the end, OpenEyes waits
 * 0.3 s and swaps the button and light for the opened-eyes object. Start localizes the dialog's
 * names and sentences in place.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.SimpleLocalization;
using UnityEngine;


public class BLUE_JAKET_UP : MonoBehaviour
{
   public GameObject BUTTON;

   public GameObject BUTTON2;

   public GameObject LIGHT;

   public GameObject OPENED_EYES;

   public bool Triggered;

   public BLUE_JACKET_UP_2 TALKER;

   public AudioSource GET_UP;

   public AudioSource HEY;

   public Dialog dialog;

   public DialogManager dialogManager;

   public bool onetime;
   
   /// <summary>
   /// Guards OpenEyes, because Update starts a new one on every frame after the conversation ends.
   /// </summary>
   bool letsopeneyes = true;

   bool oneplay = true;

   public string LocalizationNAMEKey;

   public string LocalizationSENTENSEKey;

    void Start()
    {
         
         LocalizeNAME();
         
    }

    void Update()
    {

      if (Triggered && oneplay)
      {
         GetComponent<Animator>().SetBool("UP", true);
         oneplay = false;
         GET_UP.Play();
         LIGHT.SetActive(true);
      }

      if (Input.GetKeyDown(KeyCode.E) && !onetime)
        {
              // Reset first so the end check below waits for this conversation rather than an
              // earlier finished one.
              dialogManager.EndConversation = false;
              DialogTrigger();
              HEY.Play();
              onetime = true;
        }else if(Input.GetKeyDown(KeyCode.E) && onetime)
        {
              FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation && onetime)
        {
             StartCoroutine(OpenEyes());
        }
    }

    public void DialogTrigger()
    {
         FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    void Breathe()
    {
         GetComponent<Animator>().SetBool("BREATHE", true);
         BUTTON2.SetActive(true);
         TALKER.Starttalk = true;
    }


     IEnumerator OpenEyes()
    {
          
          yield return new WaitForSeconds(0.3f);
          if (dialogManager.EndConversation && onetime && letsopeneyes)
          {
              BUTTON.SetActive(false);
              LIGHT.SetActive(false);
              OPENED_EYES.SetActive(true);
              letsopeneyes = false;
          }
          
    }


    /// <summary>
    /// Treats each stored name and sentence as a localization key and overwrites it with the
    /// translated text.
    /// </summary>
    public void LocalizeNAME()
     {
         for(int i = 0; i < dialog.name.Length; i++)
         {
              LocalizationNAMEKey = dialog.name[i];
              dialog.name[i] = LocalizationManager.Localize(LocalizationNAMEKey);
         }

         for(int i = 0; i < dialog.sentences.Length; i++)
         {
              LocalizationSENTENSEKey = dialog.sentences[i];
              dialog.sentences[i] = LocalizationManager.Localize(LocalizationSENTENSEKey);
         }
     }
}
