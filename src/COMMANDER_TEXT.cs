using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Conversation that, when it ends, lifts the grate, then blacks out and arms the SWAT scene and
/// destroys itself.
/// </summary>
public class COMMANDER_TEXT : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject BUTTON;

    public bool PlayerIsHere;

    public RESHETKA_UP rESHETKA;

    public GameObject NAME_1;
    public GameObject NAME_2;
    public GameObject NAME_3;

    public GameObject Commander_GO;

    public SWAT_CONTROLL sWAT;
    public GameObject BALCK_CSREEN;

    public GameObject SWAT2;

    public GameObject Stazher;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // E starts the dialog only while the player is inside; later presses advance it.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();

            // SentCount looks like the number of sentences left, so the three names appear as it
            // counts down from 3 to 1. This check runs after advancing, so the counts refer to the
            // new state.
            if (dialogManager.SentCount == 3)
            {
                NAME_1.SetActive(true);
            }
            if (dialogManager.SentCount == 2)
            {
                NAME_2.SetActive(true);
            }
            if (dialogManager.SentCount == 1)
            {
                NAME_3.SetActive(true);
            }
        }
        // This repeats every frame after the end, so many ReshetkaUp and CommanderGo coroutines
        // pile up. The first CommanderGo to finish destroys this object, which stops the rest.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            BUTTON.SetActive(false);
            StartCoroutine(ReshetkaUp());
            StartCoroutine(CommanderGo());
        }
    }

    IEnumerator CommanderGo()
    {
        // This runs 2.9 seconds after the end; the grate from ReshetkaUp has already started
        // lifting at 0.9 seconds.
        yield return new WaitForSeconds(2.9f);

        BALCK_CSREEN.SetActive(true);
        Commander_GO.SetActive(true);
        SWAT2.GetComponent<Animator>().SetBool("GUN", true);
        Stazher.GetComponent<Animator>().SetBool("GUN", true);
        sWAT.AIM = true;
        Destroy(this.gameObject);
    }

    IEnumerator ReshetkaUp()
    {
        yield return new WaitForSeconds(0.9f);
        // Checked again after the wait in case the player left or a new dialog started.
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            rESHETKA.GO = true;
            NAME_1.SetActive(false);
            NAME_2.SetActive(false);
            NAME_3.SetActive(false);
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }
}
