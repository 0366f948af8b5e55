/*
 * Runs a dialog started with E while DOIT is true, then hands control to the player object.
 * PlayerIsHere starts true and is cleared only by SwitchToPlayer, so DOIT is what gates the talk:
 * the first E starts the dialog and later presses advance it. After the end, SwitchToPlayer waits
 * 0.3 s and, if the end state still holds, hides SWAT_TALKER, shows the black screen, activates
 * Player and sets the STAZHER_CONTROLLER fields. It then moves the virtual camera's Follow to
 * CAM_POSITION once.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;

public class READER_TEXT : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject CAM_POSITION;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public GameObject Player;
    public GameObject SWAT_TALKER;
    public GameObject BalckScreen;
    public STAZHER_CONTROLLER PlayerMovement;
    public bool DOIT;
    private bool LetsGo = true;
    public bool PlayerIsHere = true;

    void Start()
    {
        // The virtual camera is cached here and used in SwitchToPlayer() to retarget Follow.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    void Update()
    {
        // Both branches require DOIT, so E does nothing, neither starting nor advancing, while it
        // is false.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime && DOIT)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime && DOIT)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // As with the other talkers, a coroutine is started every frame after the end until
        // SwitchToPlayer() clears PlayerIsHere.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {
            StartCoroutine(SwitchToPlayer());
        }
    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    IEnumerator SwitchToPlayer()
    {
        yield return new WaitForSeconds(0.3f);
        // The field setup above the LetsGo block runs in every coroutine that passes this check;
        // repeated runs write the same values.
        if (dialogManager.EndConversation && PlayerIsHere)
        {
            SWAT_TALKER.SetActive(false);
            BalckScreen.SetActive(true);
            Player.SetActive(true);
            // MOVESPEED takes whatever MoveSpeed holds at the moment of the switch.
            this.PlayerMovement.MOVESPEED = this.PlayerMovement.MoveSpeed;
            this.PlayerMovement.FacingRight = true;
            this.PlayerMovement.isShooting = true;
            this.PlayerMovement.isAiming = false;
            this.PlayerMovement.REOLADING = true;
            this.PlayerMovement.isReloading = false;
            // LetsGo makes the camera retarget happen once, even if several SwitchToPlayer
            // coroutines finish.
            if (LetsGo)
            {
                CAM.Follow = CAM_POSITION.transform;
                PlayerIsHere = false;
                LetsGo = false;
            }
        }
    }
}
