/*
 * Plays the phone conversation on its own once playerMovement.Phone is set. The first FixedUpdate
 * starts the dialog, and every 200 fixed steps after that the next line is shown without input.
 * When DialogManager reports the end, the phone animation and flag are cleared and MySelf is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroTalk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager; // подтянуть пустышку
    bool onetime;
    public GameObject Player; // плеер
    public PlayerMovement playerMovement;
    float NextTime;
    public GameObject MySelf;

    void Start()
    {
        onetime = false;
        NextTime = 0;
    }
    private void FixedUpdate()// при активации условия по телу.
    {

        if (playerMovement.Phone && !onetime)// обработка первого события
        {
            DialogTrigger();//начать диалог
            onetime = true;
            // At the default 0.02-second fixed step, 200 steps give four seconds per line.
            NextTime = 200;
        }
        NextTime--;
        if (onetime && NextTime < 0)
        {
            DialogTriggerNext();
            NextTime = 200;
        }
        if (dialogManager.EndConversation)
        {
            Player.GetComponent<Animator>().SetBool("Phone", false);
            playerMovement.Phone = false;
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

}
