/*
 * Pairs of these scripts move the player between two points through a black fade. Pressing E
 * inside an active jumper's trigger fades its overlay in, moves PlayerDUDE to the other jumper and
 * sets that jumper's StartFromOtherFlour; the receiving jumper then fades its own overlay out and
 * resets the sender's flags. Elevator_Black_Alpha works as a state flag: 0 when idle and 1 while a
 * transfer is under way, blocking new jumps until the receiver clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FRESER_JUMPER : MonoBehaviour
{
    public bool isActive;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public GameObject PlayerDUDE;
    public FRESER_CONTROLLER Player;
    public FRESER_JUMPER Other_Jumper_Scr;
    public GameObject OTher_Jumper;
    public bool PlayerIsHere;
    public GameObject BUTTON;
    public bool StartJump;
    public bool StartFromOtherFlour;
    public UNSOLVED_BACK_MUSIC _MUSIC;
    
    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // PlayerIsHere comes from the trigger, and Elevator_Black_Alpha stays 1 on the sender from
        // the teleport until the receiver's fade ends, so E is ignored in between.
        if(Input.GetKeyDown(KeyCode.E)
        & PlayerIsHere
        & !StartJump
        && isActive
        && Elevator_Black_Alpha == 0
        )
        {
           StartJump = true; 
        }
        
        if(StartJump)
        {
            Elevator_Black_ON();
        }
        if(StartFromOtherFlour)
        {
           // Forcing the state to 1 every frame makes Elevator_Black_OFF set CanMove on each frame
           // until the fade completes.
           Elevator_Black_Alpha = 1; 
           Elevator_Black_OFF();
        }
    }
    void Elevator_Black_ON()
    {
		if(Elevator_Black_Alpha == 0)
		{
            Player.CanMove = false;
		}

        PlayerDUDE.GetComponent<Animator>().SetBool("Idle", true);
        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        // At 0.9 per second, the overlay goes from 0 to opaque in about 1.1 seconds; the receiving
        // side brings it back down at the same rate.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);

		if(ElevatorImageAlpha.color.a >= 1)
		{
            Elevator_Black_Alpha = 1;
            PlayerDUDE.transform.position = new Vector2(OTher_Jumper.transform.position.x, OTher_Jumper.transform.position.y);
            PlayerIsHere = false;
            StartJump = false;
            Other_Jumper_Scr.StartFromOtherFlour = true;
            // Each jump goes into or out of the toilet; inTOILET disables flipping in
            // FRESER_CONTROLLER.
            Player.inTOILET = !Player.inTOILET;
            if(PlayerDUDE.name == "FRESER")
            {
                _MUSIC.PlayFraser = true;
                if(!Player.FacingRight)
                {
                  Player.Flip();  
                }
            }
            
        }
    }
    void Elevator_Black_OFF()
    {
		if(Elevator_Black_Alpha == 1)
		{
            Player.CanMove = true;
		}
        PlayerDUDE.GetComponent<Animator>().SetBool("Idle", false);
        // The fade-out works on this script's own Elevator_Black, so the black clears only if it
        // is the Image the sender filled.
        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        //alpha min
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);

		if(ElevatorImageAlpha.color.a <= 0)
		{
            Elevator_Black_Alpha = 0;
            StartFromOtherFlour = false;
            // Clears the sending jumper's flags, so it does not fade again and takes E once more.
            Other_Jumper_Scr.StartJump = false;
            Other_Jumper_Scr.Elevator_Black_Alpha = 0;
            PlayerIsHere = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.name == "FRESER" && isActive)
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
        }
        
    }
    private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
        if(TalkInfo.name == "FRESER")
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
        
    }
}
