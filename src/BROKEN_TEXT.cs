/*
 * Starts a dialog once both panels report clicked, showing BUTTON and hiding TALKER; while the
 * second panel stays clicked, E advances the sentences. After DialogManager reports the end,
 * SitAndThrow waits 0.3 s and swaps the pushing pose for the throwing one, hiding the button,
 * panel light and broken panel. Start localizes the dialog text in place.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.SimpleLocalization;
using UnityEngine;


public class BROKEN_TEXT : MonoBehaviour
{

   public GameObject BUTTON;

   public GameObject BROKEN_PANEL;

   public GameObject SITTING_AND_PUSH;

   public GameObject SITTING_AND_THROW;

   public GameObject PANEL_LIGHT;

   public GameObject TALKER;

   public Dialog dialog;

   public DialogManager dialogManager;

   public bool onetime;

   public Pannel_Button PANEL_1;

   public Panel_Buttons2 PANEL_2;

   public string LocalizationNAMEKey;

   public string LocalizationSENTENSEKey;

    void Start()
    {
         LocalizeNAME();
    }

    void Update()
    {

       
        // Needs no key press; onetime keeps the dialog from restarting on later frames.
        if (PANEL_1.Clicked_red && PANEL_2.clicked && !onetime)
        {
              // Cleared so the end check below waits for this conversation to finish.
              dialogManager.EndConversation = false;
              BUTTON.SetActive(true);
              TALKER.SetActive(false);
              DialogTrigger();
              onetime = true;
        }else if(Input.GetKeyDown(KeyCode.E) && PANEL_2.clicked && onetime)
        {
              FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        // This is true on every frame after the end, so coroutines keep starting; their SetActive
        // calls give the same result when repeated.
        if (dialogManager.EndConversation && PANEL_2.clicked && onetime)
        {
             StartCoroutine(SitAndThrow());
        }
    }

    public void DialogTrigger()
    {
         FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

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

     IEnumerator SitAndThrow()
    {
          
          yield return new WaitForSeconds(0.3f);
          if (dialogManager.EndConversation && PANEL_2.clicked && onetime)
          {
              BUTTON.SetActive(false);
              PANEL_LIGHT.SetActive(false);
              SITTING_AND_PUSH.SetActive(false);
              SITTING_AND_THROW.SetActive(true);
              BROKEN_PANEL.SetActive(false);
          }
          
    }
}
