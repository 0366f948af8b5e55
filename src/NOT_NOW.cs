/*
 * Starts a dialog on the first "Fire1" press and advances one sentence on each later press. After
 * the conversation ends, a 0.3 s coroutine clears onetime, so the next press starts the same
 * dialog again from the start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NOT_NOW : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;



    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetButtonDown("Fire1") && onetime == false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetButtonDown("Fire1") && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        if (dialogManager.EndConversation == true && onetime == true)
        {
            StartCoroutine(TalkAgain());
        }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    private IEnumerator TalkAgain()
    {
        yield return new WaitForSeconds(0.3f);
        // The flag is rechecked after the delay, and a coroutine starts every frame while the end
        // state holds, so onetime is cleared only if the conversation is still over.
        if (dialogManager.EndConversation == true)
        {
            onetime = false;
        }
    }


}
