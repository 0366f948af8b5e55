/*
 * Localizes a dialog's names and sentences at start, runs the dialog on E presses, and shows
 * BATTERY_THROW after it ends. The first press starts the dialog through DialogManager and sets
 * onetime, and each later press advances a sentence. No trigger or distance check gates the key,
 * so any E press counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CAVE_TALKER : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject BATTERY_THROW;

    //Localisation
    public string LocalizationNAMEKey;
    public string LocalizationSENTENSEKey;

    // Start is called before the first frame update
    void Start()
    {
        LocalizeNAME();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && onetime == false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && onetime == true)
        {
            // Once the talk has ended, a new coroutine starts every frame. Each one rechecks the
            // flags after 0.3 seconds.
            StartCoroutine(ThrowBattery());
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    public void LocalizeNAME()
    {
        // Entries are overwritten in place, so after Start the arrays hold localized text, not
        // keys.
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

    IEnumerator ThrowBattery()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && onetime == true)
        {
            BATTERY_THROW.SetActive(true);
        }
    }
}
