/*
 * Opens the toilet door on E and then runs a slow camera zoom-out. CameraZoom drops the field of
 * view to 22, and Update adds 0.07 per frame until the value lands between 28 and 29. At that
 * point it snaps back to 60, returns control to the player at speed 65 and clears zoomer, which
 * Toilet_Talk waits for.
 */
using UnityEngine;
using Cinemachine;

public class Toilet_Door : MonoBehaviour
{
   
    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;
    public GameObject BUTTON;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public bool onetime;
    public bool zoomer = true;
    [Header("HORRORSOUND")]
    public AudioSource DOOR;
    // Start is called before the first frame update
    void Start() {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if(Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !onetime){
            Player.GetComponent<Animator>().SetBool("Talk", true);
            GetComponent<Animator>().SetBool("Open", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            onetime = true;
            BUTTON.SetActive(false);
            DOOR.Play();
            
        }
        // While the lens is above 28, as at 60, nothing happens here until CameraZoom sets 22.
        // From 22 the climb takes 86 frames and ends at 28.02, inside the 28 to 29 window.
        if (CAM.m_Lens.FieldOfView < 28 & zoomer){
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView + 0.07f;
        }
        if (CAM.m_Lens.FieldOfView > 28 & CAM.m_Lens.FieldOfView < 29 & zoomer){
            CAM.m_Lens.FieldOfView = 60f;
            Player.GetComponent<Animator>().SetBool("Talk", false);
            playerMovement.MoveSpeed = 65f;
            playerMovement.CanMove = true;
            zoomer = false;
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo){
        
        if (TalkInfo.CompareTag("Player")){
            PlayerIsHere = true;
            // The button is shown only before the door has been used.
            if (!onetime){
                BUTTON.SetActive(true);
            }

        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo){
        if (TalkInfo.CompareTag("Player")){
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
    void isOpened(){
        GetComponent<Animator>().SetBool("Opened", true);
    }
    void CameraZoom(){
        CAM.m_Lens.FieldOfView = 22f;
    }
    
}
