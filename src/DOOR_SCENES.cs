/*
 * A door the player enters by pressing E. It locks STAZHER_CONTROLLER, plays the door sound, and
 * narrows the camera's field of view by 0.095 per frame down to 65, activating ROOM once it
 * reaches 70. The step is per frame, not per second: from 132, the value RELEASE_PLayer restores,
 * the zoom takes about 705 frames. RELEASE_PLayer undoes all of this and destroys the door.
 */
using UnityEngine;
using Cinemachine;

public class DOOR_SCENES : MonoBehaviour
{
    public bool PlayerIsHere;
    public bool onetime;
    public GameObject Player;
    public STAZHER_CONTROLLER playerMovement;
    public GameObject BUTTON;
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    public GameObject ROOM;
    bool beginzoom;
    public AudioClip DOOR_SOUND;
    public AudioSource DOOR;
    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            DOOR.PlayOneShot(DOOR_SOUND);

            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.CanMove = false;
            beginzoom = true;
            onetime = true;
            BUTTON.SetActive(false);
        }
        if (CAM.m_Lens.FieldOfView > 65 && beginzoom == true)
        {
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.095f;
        }

        // Runs before the stop check below. Even if the view is already at 65 or less when E is
        // pressed, ROOM still activates on that frame before beginzoom clears.
        if (CAM.m_Lens.FieldOfView <= 70 && beginzoom == true)
        {
            ROOM.SetActive(true);
        }

        if (CAM.m_Lens.FieldOfView <= 65)
        {
            beginzoom = false;
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
            
        }
               

    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }

    public void RELEASE_PLayer()
    {
        CAM.m_Lens.FieldOfView = 132;
        playerMovement.CanMove = true;
        Player.GetComponent<Animator>().SetBool("Talk", false);
        PlayerIsHere = false;
        playerMovement.MOVESPEED = 220;
        playerMovement.isAiming = false;
        // Destroying this object removes both the trigger and Update, so the door cannot be used
        // again.
        Destroy(gameObject);
    }

   
}
