/*
 * Pairs two jumper points that teleport the player between floors behind a black screen fade.
 * Pressing E inside an active jumper fades Elevator_Black in. At full opacity the player is moved
 * to the partner jumper, and the partner gets StartFromOtherFlour, which makes it fade the screen
 * back out. When the fade-out finishes, control returns unless DontMove is set.
 * Elevator_Black_Alpha serves as a phase flag: 0 means ready or fading in, and 1 means arrived.
 * The fade-out resets both scripts so the pair can be reused.
 */
using UnityEngine;
using UnityEngine.UI;

public class SWAT_JUMPER : MonoBehaviour {
	public bool isActive;
	public GameObject Elevator_Black;
	public Image ElevatorImageAlpha;
	public int Elevator_Black_Alpha;
	public GameObject PlayerDUDE;
	public STAZHER_CONTROLLER Player;

	public SWAT_JUMPER Other_Jumper_Scr;
	public GameObject OTher_Jumper;
	public bool PlayerIsHere;
	public GameObject BUTTON;
	public bool StartJump;
	public bool StartFromOtherFlour;

	public bool DontMove;

	// Start is called before the first frame update
	void Start(){
		Elevator_Black_Alpha = 0;
	}

    // Update is called once per frame
    void Update(){
    	// Requiring phase 0 blocks a new jump while this jumper is still in the arrival phase.
    	if(Input.GetKeyDown(KeyCode.E) & PlayerIsHere & !StartJump && isActive && Elevator_Black_Alpha == 0){
    			StartJump = true;
    	}


    	if(StartJump){
       		Elevator_Black_ON();
    	}

    	if(StartFromOtherFlour){
    		// The arrival phase is asserted on every frame of the fade-out, so the CanMove branch
    		// inside Elevator_Black_OFF runs each frame until the image is transparent.
    		Elevator_Black_Alpha = 1;
    		Elevator_Black_OFF();
    	}
    }
    	void Elevator_Black_ON()
    	{
    	if(Elevator_Black_Alpha == 0){
    		Player.CanMove = false;
    	}
    	PlayerDUDE.GetComponent<Animator>().SetBool("Talk", true);
    	PlayerDUDE.GetComponent<Animator>().SetBool("Aiming", false);
    	ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    	// Alpha rises by 0.9 per second, so a fade from 0 to 1 takes about 1.1 s.
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);
    	if(ElevatorImageAlpha.color.a >= 1){
    		Elevator_Black_Alpha = 1;
    		// Only x and y are copied, and z is dropped by the Vector2 to Vector3 conversion.
    		PlayerDUDE.transform.position = new Vector2(OTher_Jumper.transform.position.x, OTher_Jumper.transform.position.y);
    		StartJump = false;
    		// This hands control to the partner jumper. StartJump is cleared here so this side
    		// stops raising alpha.
    		Other_Jumper_Scr.StartFromOtherFlour = true;
    		}
    	}

    	void Elevator_Black_OFF()
    	{
 	   	if(Elevator_Black_Alpha == 1){
 	   		if(DontMove){
 	   			Player.CanMove = false;
 	   		}else if(!DontMove){
	    		Player.CanMove = true;
    			PlayerDUDE.GetComponent<Animator>().SetBool("Talk", false);
 	   		}
    	}
    	ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
    	ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
    	if(ElevatorImageAlpha.color.a <= 0){
    		Elevator_Black_Alpha = 0;
    		StartFromOtherFlour = false;
    		// The partner's flags are cleared so that E can trigger a jump from it again.
    		Other_Jumper_Scr.StartJump = false;
    		Other_Jumper_Scr.Elevator_Black_Alpha = 0;
    		StartJump = false;
    		}
    	}


    void OnTriggerEnter2D(Collider2D TalkInfo){
       // An inactive jumper never shows its button or registers the player. Leaving the trigger
       // always clears both.
       if(TalkInfo.CompareTag("Player") && isActive){
       	BUTTON.SetActive(true);
       	PlayerIsHere = true;
       	}

    }

    void OnTriggerExit2D(Collider2D TalkInfo){
       if(TalkInfo.CompareTag("Player")){
       	BUTTON.SetActive(false);
       	PlayerIsHere = false;
       	}
    }

}
