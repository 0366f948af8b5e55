/*
 * Runs a one-time door scene. While the player stands in the 2D trigger, pressing E plays the door
 * sound, freezes the player in the Talk pose, hides the prompt and starts narrowing the
 * Cinemachine lens each frame. Once the field of view drops to 70 the room object is shown, and
 * the zoom stops at 65. RELEASE_PLayer is public and not called in this class; it widens the lens
 * to 132, gives movement back and destroys this object.
 */
using Cinemachine;
using UnityEngine;


public class DOOR_SCENES_2 : MonoBehaviour
{
    public bool          PlayerIsHere;
    public bool          onetime;
    public GameObject    Player;
    public STAZHER_CONTROLLER playerMovement;
    public GameObject    BUTTON;
    public GameObject    CAMERA;
    private CinemachineVirtualCamera CAM;
    public  GameObject   ROOM;
    private bool         beginzoom;
    public AudioClip     DOOR_SOUND;
    public AudioSource   DOOR;
    // Start is called before the first frame update
    void Start()
    {
        // CAM is read once here, and Update and RELEASE_PLayer use it without a null check, so
        // CAMERA must carry a CinemachineVirtualCamera.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing here resets onetime, so the door reacts to only one press for the life of this
        // object.
        if(Input.GetKeyDown("e") && PlayerIsHere == true && onetime == false)
        {
            DOOR.PlayOneShot(DOOR_SOUND);
            Player.GetComponent<Animator>().SetBool("Aiming",false);
            Player.GetComponent<Animator>().SetBool("Talk",true);
            playerMovement.CanMove = false;
            beginzoom = true;
            onetime   = true;
            BUTTON.SetActive(false);
        }

        // The step is per frame and not scaled by deltaTime, so the zoom speed follows the frame
        // rate; for example, going from 75 down to 65 takes about 105 frames.
        if(CAM.m_Lens.FieldOfView > 65 && beginzoom)
        {
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.095f;
        }
        
        // This is checked every frame while zooming, so ROOM is set active again on each frame
        // after the lens reaches 70.
        if(CAM.m_Lens.FieldOfView <= 70 && beginzoom)
        {
            ROOM.SetActive(true);
        }

        // This check does not depend on beginzoom, so if the lens already starts at or below 65
        // the flag is cleared and no zoom happens.
        if(CAM.m_Lens.FieldOfView <= 65)
        {
            beginzoom = false;
        }

    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            if(onetime == false)
            {BUTTON.SetActive(true);}
        }
    }

     private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player")) 
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
    
    public void RELEASE_PLayer()
    {
        CAM.m_Lens.FieldOfView = 132;
        playerMovement.CanMove = true;
        Player.GetComponent<Animator>().SetBool("Talk",false);
        PlayerIsHere = false;
        playerMovement.MOVESPEED = 220;
        playerMovement.isAiming = false;
        // This destroys the whole GameObject, so the trigger and prompt logic of this door go with
        // it.
        Destroy(gameObject);
    }
}
