/*
 * Once StartScene is set, it starts the dialog and then advances one sentence every 200 physics
 * steps with no key press. When DialogManager reports the end, it resets so a later StartScene
 * starts over.
 */
using UnityEngine;

public class SUP_COP_BALLS : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    bool onetime=false;
    float NextTime=0;

    public  bool StartScene;

    // Start is called before the first frame update
    void Start()
    {
      onetime=false; 
      NextTime=0;
    }

    void FixedUpdate()
    {
        if(!onetime && StartScene==true)
        {
            DialogTrigger();
            onetime=true;
            // With a 0.02 s fixed timestep, 200 steps is 4 s per sentence.
            NextTime=200;
        }
       NextTime-=1;
       if(onetime && NextTime <0 && StartScene==true)
       {
       DialogTriggerNext();
       NextTime=200;
       }
         // This check runs every step even when StartScene is false.
         if (dialogManager.EndConversation)
        {
            onetime=false;
            StartScene=false;
        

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
