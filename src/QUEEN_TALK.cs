/*
 * Plays a hands-free dialog on timers. Start launches three coroutines, so the dialog begins at 3
 * s, the two rule canvases appear at 5 s and disappear at 10 s. FixedUpdate then advances one
 * sentence every 200 physics steps. When DialogManager reports the conversation over, it destroys
 * MySelf.
 */
using System.Collections;
using UnityEngine;

public class QUEEN_TALK : MonoBehaviour
{
    public GameObject Canv_1;
    public GameObject Canv_2;
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    public GameObject MySelf;
    private bool StartScene;

    void Start()
    {
        onetime = false;
        NextTime = 0f;
        StartCoroutine(SceneGo());
        StartCoroutine(RulesON());
        StartCoroutine(RulesOFF());
    }

    void FixedUpdate()
    {
        if (!onetime && StartScene)
        {
            DialogTrigger();
            onetime = true;
            // Setting the counter to 200 at the start keeps the first sentence up for a full
            // interval before DialogTriggerNext runs.
            NextTime = 200f;
        }

        // NextTime counts physics steps, not seconds; with a 0.02 s fixed step, 200 steps are
        // about 4 s.
        NextTime--;

        if (onetime && NextTime < 0f && StartScene)
        {
            DialogTriggerNext();
            NextTime = 200f;
        }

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
        yield return new WaitForSeconds(3f);
        StartScene = true;
    }

    IEnumerator RulesON()
    {
        yield return new WaitForSeconds(5f);
        Canv_1.SetActive(true);
        Canv_2.SetActive(true);
    }

    IEnumerator RulesOFF()
    {
        yield return new WaitForSeconds(10f);
        Canv_1.SetActive(false);
        Canv_2.SetActive(false);
    }
}
