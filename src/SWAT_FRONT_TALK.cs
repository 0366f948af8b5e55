/*
 * Runs a conversation by itself, with no player input. The first physics step starts the dialog,
 * then a countdown advances it by one sentence every 250 fixed steps. Once the DialogManager
 * reports EndConversation, END_TALK is set and stops both branches.
 */
using UnityEngine;

public class SWAT_FRONT_TALK : MonoBehaviour {
	public Dialog dialog;
	public DialogManager dialogManager;
	private bool onetime;
	private float NextTime;
	public bool END_TALK;

	// Start is called before the first frame update
	void Start(){
		onetime = false;
		NextTime = 0;
	}

    // Update is called once per frame
    void FixedUpdate(){
    		if(!onetime && !END_TALK){
    		// Clearing EndConversation before each start or advance keeps a stale true from a
    		// previous dialog from ending this one at once.
    		dialogManager.EndConversation = false;
			DialogTrigger();
			onetime = true;
			// 250 steps is about 5 seconds at Unity's default 0.02 s fixed timestep.
			NextTime = 250;
			}
    			// The counter keeps dropping even after the talk ends. It only matters while the
    			// conditions on the next line hold.
    			NextTime--;
    			if(onetime && !END_TALK && NextTime < 0){
    				dialogManager.EndConversation = false;
    				DialogTriggerNext();
    				NextTime = 250;
    			}
    			if(dialogManager.EndConversation){
    				onetime = true;
    				END_TALK = true;
    			}

    }

     public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
     	}

     public void DialogTriggerNext(){
        FindObjectOfType<DialogManager>().DisplayNextSentence();
     }

}
