/*
 * Plays a dialog on its own after a five-second delay set by SceneGo. The first physics step after
 * the delay starts the dialog, and every 200 fixed steps after that a sentence is advanced. When
 * DialogManager reports the end, MySelf is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Intro_FAT_JOE_TEXT : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    public GameObject MySelf;
    private bool StartScene = false;

    // Start is called before the first frame update
    void Start()
    {
        onetime = false;
        NextTime = 0f;

        StartCoroutine(SceneGo());
    }

    void FixedUpdate()
    {

        if (!onetime && StartScene == true)
        {
            
            DialogTrigger();
            onetime = true;
            NextTime = 200;

        }
        NextTime = NextTime - 1;
        if (onetime && NextTime < 0 && StartScene == true)
        {
            DialogTriggerNext();
            NextTime = 200;
        }
        // Not gated by StartScene, so if EndConversation is already true, MySelf is destroyed even
        // during the five-second wait.
        if (dialogManager.EndConversation)
        {
            onetime = false;
            Destroy(MySelf);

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


    IEnumerator SceneGo()
    {
        yield return new WaitForSeconds(5f);
        StartScene = true;
    }
}
