/*
 * Runs a scripted conversation for one scene. At Start it swaps every dialog name and sentence for
 * its localized text. While Starttalk is set, the first E press opens the dialog and later presses
 * advance it. After each advance it reads the manager's sentence count and switches which of
 * KOLODEC_UP_VIEW, BLUEJACKET_1 and SITTING_IN_CAVE is shown, so the picture follows the current
 * line. When the manager reports the end, a delayed coroutine hides those views and shows PUSHER
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleLocalization;

public class BLUE_JACKET_UP_2 : MonoBehaviour
{
    public GameObject BUTTON;
    public GameObject BLUEJACKET_1;
    public GameObject BLUEJACKET_0;
    public GameObject KOLODEC_UP_VIEW;
    public GameObject SITTING_IN_CAVE;
    public GameObject PUSHER;
    public Dialog dialog;
    public DialogManager dialogManager;
    /// <summary>
    /// False until the first E press opens the dialog; after that, E presses advance sentences
    /// instead of restarting.
    /// </summary>
    public bool onetime;
    /// <summary>
    /// Gates all input here; this class only reads it.
    /// </summary>
    public bool Starttalk;
    public string LocalizationNAMEKey;
    public string LocalizationSENTENSEKey;
    void Start()
    {
       // Entries are overwritten in place, so any later localization pass uses translated text as
       // its keys.
       LocalizeNAME();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && onetime == false && Starttalk == true)
        {
            // Cleared before starting, so the end check at the bottom of Update does not react to
            // a value left over from an earlier conversation.
            dialogManager.EndConversation = false;
            DialogTrigger();
            BLUEJACKET_0.SetActive(false);
            KOLODEC_UP_VIEW.SetActive(true);
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && onetime == true && Starttalk == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
           
            // These checks run after DisplayNextSentence, so they see the count of the line just
            // shown, and only one value can match. For example, count 6 shows SITTING_IN_CAVE and
            // count 7 brings back KOLODEC_UP_VIEW. Counts not listed leave the views as they are.
            if (dialogManager.SentCount == 13)
            {
                KOLODEC_UP_VIEW.SetActive(false);
                BLUEJACKET_1.SetActive(true);
                SITTING_IN_CAVE.SetActive(false);
            }
            if (dialogManager.SentCount == 14)
            {
                KOLODEC_UP_VIEW.SetActive(true);
                BLUEJACKET_1.SetActive(false);
                SITTING_IN_CAVE.SetActive(false);
            }

            if (dialogManager.SentCount == 10)
            {
                KOLODEC_UP_VIEW.SetActive(false);
                BLUEJACKET_1.SetActive(false);
                SITTING_IN_CAVE.SetActive(true);
            }
            if (dialogManager.SentCount == 7)
            {
                KOLODEC_UP_VIEW.SetActive(true);
                BLUEJACKET_1.SetActive(false);
                SITTING_IN_CAVE.SetActive(false);
            }
            if (dialogManager.SentCount == 6)
            {
                KOLODEC_UP_VIEW.SetActive(false);
                BLUEJACKET_1.SetActive(false);
                SITTING_IN_CAVE.SetActive(true);
            }
            if (dialogManager.SentCount == 4)
            {
                KOLODEC_UP_VIEW.SetActive(true);
                BLUEJACKET_1.SetActive(false);
                SITTING_IN_CAVE.SetActive(false);
            }
        }

        // This is true on every frame after the end, so a coroutine starts each frame; cantalk
        // lets only the first one to finish act.
        if (dialogManager.EndConversation == true && onetime == true)
        {
            StartCoroutine(ShowPusher());
        }

    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    public void LocalizeNAME()
    {
        // Each entry is used as a key and replaced with the text Localize returns for it; the
        // sentence loop below does the same.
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

    /// <summary>
    /// Keeps PUSHER from being shown again by the coroutines that keep starting after the end.
    /// </summary>
    bool cantalk = true;
    private IEnumerator ShowPusher()
    {
        // The flags are rechecked after the 0.3 s wait, so nothing happens if a new conversation
        // has begun in that time.
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && onetime == true && Starttalk == true && cantalk == true)
        {
            KOLODEC_UP_VIEW.SetActive(false);
            BLUEJACKET_1.SetActive(false);
            SITTING_IN_CAVE.SetActive(false);
            PUSHER.SetActive(true);
            cantalk = false;
        }
    }
}
