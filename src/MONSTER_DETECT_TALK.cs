/*
 * Stages a monster encounter in steps driven by flags from other scripts. When RED_JUMPER reports
 * its fade at full black, the camera is taken over to frame RED_CENTER and the player is frozen.
 * Entering the trigger then plays a laugh and runs a dialog, after which a short delay restarts
 * the corridor music and blinking light and raises DOit_NOW. Once BAMKILLMONSTERS is set, the
 * camera returns to the player and the scene is reset to its opened, quiet state.
 */
using System.Collections;
using UnityEngine;
using Cinemachine;

public class MONSTER_DETECT_TALK : MonoBehaviour
{
    public GameObject CAMERA;
    public GameObject RED_CENTER;
    private CinemachineVirtualCamera CAM;
    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime = false;

    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    public SCENE_JUMPER RED_JUMPER;
    public SCENE_JUMPER RED_JUMPER2;
    public SCENE_JUMPER cENE_JUMPER;
    public SCENE_JUMPER COR_INVEST_JUMPER;
    public SCENE_JUMPER COR_INVEST_JUMPER2;

    public GameObject NOT_BLINK_LIGHT;
    public GameObject BLINK_LIGHT;
    public GameObject LOKED_OPENED;

    private bool Doit = true;
    private bool DoIt2 = true;
    public bool Doit3 = true;
    public bool DOit_NOW = false;
    public bool BAMKILLMONSTERS;
    public GameObject RED_PRESCENE;
    public GameObject ItsLOOCK;

    [Header("Sounds")]
    public AudioSource LAUGHT;
    public AudioSource DRUMS;
    public AudioSource CORRIDOR_HORROR;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // CAM is assigned only in the RED_JUMPER block below, so this block needs that block to
        // have run on an earlier frame; DoIt2 makes it run once.
        if (BAMKILLMONSTERS && DoIt2)
        {
            CAM.Follow = Player.transform;
            CAM.m_Lens.FieldOfView = 60;
            
            DRUMS.Stop();
            CORRIDOR_HORROR.Stop();
            
            NOT_BLINK_LIGHT.SetActive(true);
            BLINK_LIGHT.SetActive(false);
            ItsLOOCK.SetActive(true);
            RED_PRESCENE.SetActive(true);

            COR_INVEST_JUMPER.isActive = false;
            COR_INVEST_JUMPER2.isActive = false;
            LOKED_OPENED.GetComponent<Animator>().SetBool("OPENED", true);
            DoIt2 = false;
        }
        
        
        // Repeated on every frame while RED_JUMPER stays at full black, keeping RED_JUMPER2 held.
        if (RED_JUMPER.Elevator_Black_Alpha == 1)
        {
            RED_JUMPER2.DontMove = true;
        }
        
        if (RED_JUMPER.Elevator_Black_Alpha == 1 && Doit == true)
        {
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            CAM.Follow = RED_CENTER.transform;
            CAM.m_Lens.FieldOfView = 80;

            playerMovement.CanMove = false;
            Doit = false;
        }


        // Starting the dialog zeroes MoveSpeed; CanMoveSlow restores it to 65 only if the player is
        // still in the zone when the dialog ends.
        if (PlayerIsHere == true && onetime == false)
        {
          // onetime is never cleared in this script, so this dialog runs only once for this
          // component.
          cENE_JUMPER.isActive = false;
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
            {
                FindObjectOfType<DialogManager>().DisplayNextSentence();
            }
        }


        // Doit3 is cleared before the delayed check runs, so if the player leaves during the 0.3 s
        // wait, the coroutine does nothing and is not retried.
        if (dialogManager.EndConversation && PlayerIsHere == true && onetime == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", false);
            if (Doit3)
            {
                StartCoroutine(CanMoveSlow());
            
                Doit3 = false;
            }
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }


    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            
            // The laugh plays on every entry, but the button only shows before the dialog has
            // started.
            LAUGHT.Play();

            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
    
    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation && PlayerIsHere == true)
        {
            
            DRUMS.Play();
            CORRIDOR_HORROR.Play();
            
            playerMovement.CanMove = true;
            // Clearing PlayerIsHere stops the E key from calling DisplayNextSentence after the
            // dialog, until the player re-enters.
            PlayerIsHere = false;
            playerMovement.MoveSpeed = 65;
            NOT_BLINK_LIGHT.SetActive(false);
            BLINK_LIGHT.SetActive(true);
            DOit_NOW = true;

        }
    }
}
