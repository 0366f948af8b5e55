/*
 * Runs a street conversation driven by the E key while PlayerIsHere is true. The first press
 * starts the dialog and later presses advance it. Once the DialogManager reports EndConversation,
 * a coroutine waits 0.3 s and then switches to the second phase: it shows the black overlays,
 * replaces the fake player and wall with the real player, and points the camera at the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class SWAT_STREET_TALK : MonoBehaviour {
	public GameObject CAMERA;
	CinemachineVirtualCamera CAM;
	public Dialog dialog;
	public DialogManager dialogManager;
	public bool onetime;
	bool DoIt = true;
	public GameObject BUTTON;
	public GameObject BLACK_1;
	public GameObject BLACK_2;
	public GameObject Player;
	public GameObject Fake_Player;
	public GameObject Fake_Wall;
	public GameObject Second_FAZE;
	public bool PlayerIsHere;

	// Start is called before the first frame update
	void Start(){
	CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
	}

    // Update is called once per frame
    void Update(){
      // The bitwise & evaluates all three operands, but for booleans the result is the same as
      // with &&.
      if(Input.GetKeyDown(KeyCode.E) & PlayerIsHere &!onetime){
			dialogManager.EndConversation = false;
			DialogTrigger();
			onetime = true;
			}else if(Input.GetKeyDown(KeyCode.E) & PlayerIsHere & onetime){
				// Advancing uses the DialogManager found in the scene, while the end check reads
				// the assigned dialogManager field.
				FindObjectOfType<DialogManager>().DisplayNextSentence();
				}
			// StartSecondFaze runs while the conversation is over, and DoIt inside makes the phase switch
			// happen once.
			if(dialogManager.EndConversation & PlayerIsHere & onetime){
						StartCoroutine(StartSecondFaze());
				}
    }

    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
     	}

    IEnumerator StartSecondFaze()
       {
         yield return new WaitForSeconds(0.3f);
         // The conditions are checked again after the delay, so leaving the area within 0.3 s
         // cancels the switch for that coroutine.
         if(dialogManager.EndConversation & PlayerIsHere & DoIt){
         	BUTTON.SetActive(false);
         	BLACK_1.SetActive(true);
         	BLACK_2.SetActive(true);
         	Fake_Player.SetActive(false);
         	Fake_Wall.SetActive(false);
         	Player.SetActive(true);
         	Second_FAZE.SetActive(true);
         	// m_Follow is the same target as the Follow property, so the camera now tracks the
         	// real player.
         	CAM.m_Follow = Player.transform;
         	DoIt = false;
         }
       }
}
