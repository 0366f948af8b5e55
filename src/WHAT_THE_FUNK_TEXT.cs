using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WHAT_THE_FUNK_TEXT : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player_SIT;
    public GameObject Player_STAND;
    public GameObject BLACK;
    public AudioSource RADIO;
    public bool PlayerIsHere;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Shows the button on arrival and starts the dialog once; after that, E advances the
        // sentences.
        if (PlayerIsHere == true)
        {
            BUTTON.SetActive(true);
        }

        if (PlayerIsHere == true && onetime ==false)
        {
            // The shared end flag is cleared before starting, so a previous conversation's end
            // does not end this one.
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        { 
            FindObjectOfType<DialogManager>().DisplayNextSentence();
            }

        // Starts a new coroutine each frame until StandUp clears PlayerIsHere, so several may run;
        // the recheck inside keeps the swap to one.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            StartCoroutine(StandUp());
        }



    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    IEnumerator StandUp()
    {
        // Waits 0.3 s before swapping to the standing player.
        yield return new WaitForSeconds(0.3f);

       

        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
            Player_SIT.SetActive(false);
            BLACK.SetActive(true);
            Player_STAND.SetActive(true);
            RADIO.Play();
        }
    }

}
