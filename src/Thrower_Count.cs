/*
 * Drives a speech bubble for this character. Once beginTalk sets PlayerIsHere, Update opens the
 * dialog on the next frame without any key, and each E press advances it. After the shared
 * DialogManager reports the end, HideText clears the TEXT animator flag and hides the button 0.3 s
 * later. CamToSwat and RELOAD are one-shot actions, guarded by GOCAM and GO: the first switches
 * the camera target and the music, the second plays the reload sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class Thrower_Count : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public bool PlayerIsHere;
    public GameObject CAM_POSITION;

    public AudioSource RELOADING;
    private bool GO = true;
    private bool GOCAM = true;

    public GameObject SWAT_METALL_MUSIC;
    public GameObject THROWER_MUSIC;

    void Start() {
        // CAM must be set here before CamToSwat runs, since this is the only place it is assigned.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerIsHere && !onetime){
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }else if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime){
            FindObjectOfType<DialogManager>().DisplayNextSentence();

            
        }
        // This stays true every frame after the dialog ends, so the HideText coroutine is started
        // again each frame.
        if(dialogManager.EndConversation && PlayerIsHere && onetime){
           StartCoroutine(HideText());
            
        }
        
    }
    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        
    }
    void beginTalk(){
        PlayerIsHere = true;
        BUTTON.SetActive(true);
        GetComponent<Animator>().SetBool("TEXT", true);
        
    }
    void CamToSwat(){
        if (GOCAM){
            CAM_POSITION.SetActive(true);
            CAM.Follow = CAM_POSITION.transform;
            SWAT_METALL_MUSIC.SetActive(true);
            THROWER_MUSIC.GetComponent<AudioSource>().volume = 0f;
            
            GOCAM = false;
        }
    }
    void RELOAD(){
         if (GO){
            RELOADING.Play();
            GO = false;
        }
    }
    
    IEnumerator HideText(){
        yield return new WaitForSeconds(0.3f);
        // Rechecked after the wait so the bubble stays up if something cleared EndConversation in
        // the meantime.
        if (dialogManager.EndConversation && PlayerIsHere){
            GetComponent<Animator>().SetBool("TEXT", false);
            BUTTON.SetActive(false);
        }
        
    }
}
