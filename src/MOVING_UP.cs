/*
 * Moves a body downward at a fixed speed after a 0.7-second start delay. When it touches a
 * "Finish"-tagged trigger, it stops and shows a fade-out object, and then a dialog plays by
 * itself. Start first replaces every dialog name and sentence with its localized text, so the
 * dialog asset must hold localization keys. Update drives the motion while both movement flags are
 * set. FixedUpdate starts the dialog once movement has stopped, then advances it on a countdown of
 * physics steps.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MOVING_UP : MonoBehaviour
{
    public Rigidbody2D rb; 
    public GameObject FADE_OUT;   
    /// <summary>
    /// Cleared only by the Finish trigger; it gates both the downward motion in Update and the
    /// dialog flow in FixedUpdate.
    /// </summary>
    private bool GO = true;
    /// <summary>
    /// Stays false for the first 0.7 seconds, so the body keeps its initial velocity until
    /// CanMoveSlow2 sets it.
    /// </summary>
    private bool GO_START;
    public float speed;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    private float NextTime;

    public string LocalizationNAMEKey;
    public string LocalizationSENTENSEKey;

    void Start()
    {
        LocalizeNAME();
        StartCoroutine(CanMoveSlow2());
        NextTime = 0;
    }

    void Update()
    {
        if (GO && GO_START)
        {
            rb.velocity = new Vector2(rb.velocity.x, -1 * speed);
        }
    }

    void FixedUpdate()
    {
        if (GO == false && onetime == false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime=true;
            // The first sentence stays up for 350 physics steps before the countdown branch
            // advances to the next one.
            NextTime = 350;
        }
        else if (GO == false && onetime == true && NextTime < 0)
        {
            // Each later sentence gets its 200 physics steps, as in QUEEN_TALK.
            FindObjectOfType<DialogManager>().DisplayNextSentence();
            NextTime = 200;
        }
        // The counter drops by one every step in any branch, so it runs far below zero while the
        // body is still moving; the first dialog branch resets it to 350.
        NextTime -= 1;

        if (dialogManager.EndConversation == true && onetime == true)
        {
            StartCoroutine(WaitAfterTalk());
        }

    }

    private IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(0.7f);
        GO_START = true;
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            GO = false;
            rb.velocity = new Vector2(0f, 0);
            FADE_OUT.SetActive(true);
        }
    }


    private IEnumerator WaitAfterTalk()
    {
        yield return new WaitForSeconds(0.3f);
    }
    public void LocalizeNAME()
    {
        // Keys are overwritten in place, so after this loop the arrays hold display text, not
        // keys.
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
}
