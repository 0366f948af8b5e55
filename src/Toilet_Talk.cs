/*
 * Waits until Toilet_Door has finished its zoom, then plays its dialog on its own. The first
 * sentence advances after 200 fixed steps and each later one after 400. When the conversation ends
 * it destroys MySelf, which stops the loop.
 */
using UnityEngine;

public class Toilet_Talk : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    public GameObject MySelf;
    public Toilet_Door Toilet;

    // Start is called before the first frame update
    void Start()
    {
        onetime = false;
        NextTime = 00;
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        if (!onetime && !Toilet.zoomer){
            // Cleared first so that an old end flag does not destroy this object before the dialog
            // starts.
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
            NextTime = 200;

        }
        NextTime--;
        if (onetime && NextTime < 0 && !Toilet.zoomer){
            DialogTriggerNext();
            NextTime = 400;
        }
        if(dialogManager.EndConversation && onetime){
            onetime = false;
            Destroy(MySelf);
        }
    }
    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        
    }
    public void DialogTriggerNext(){

        FindObjectOfType<DialogManager>().DisplayNextSentence();
        

    }
}
