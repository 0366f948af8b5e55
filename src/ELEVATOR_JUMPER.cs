/*
 * Moves the player between two linked elevator points with a fade to black. A jumper that is
 * active and idle reacts to E by raising the alpha of its Elevator_Black image each frame. At full
 * black it moves PlayerDUDE to the other jumper and sets that jumper's StartFromOtherFlour. The
 * other jumper then fades its own image out and, at zero, resets the flags on both jumpers.
 * Elevator_Black_Alpha acts as an idle (0) or black (1) marker, not as a real alpha value.
 */
using UnityEngine;
using UnityEngine.UI;
public class ELEVATOR_JUMPER : MonoBehaviour
{
    public bool     isActive;
    public GameObject    Elevator_Black;
    public Image    ElevatorImageAlpha;
    public int      Elevator_Black_Alpha;
    public GameObject    PlayerDUDE;
    public WALKER_CONTROLLER Player;

    public ELEVATOR_JUMPER Other_Jumper_Scr;
    public GameObject      OTher_Jumper;
    public bool            PlayerIsHere;
    public GameObject      BUTTON;
    public bool            StartJump;
    public bool StartFromOtherFlour;
    public bool DontMove;
    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
       // The single & still evaluates both sides and gives the same result as &&. Requiring
       // Elevator_Black_Alpha to be 0 blocks a new jump while this jumper is fading out.
       if(Input.GetKeyDown("e") & PlayerIsHere == true && StartJump == false && isActive == true && Elevator_Black_Alpha == 0)
       {StartJump = true;}

       if(StartJump == true)
       {Elevator_Black_ON();}

       if(StartFromOtherFlour == true)
       {
           // This is forced to 1 on every frame of the fade-out, so the movement branch in
           // Elevator_Black_OFF runs each frame until alpha reaches 0.
           Elevator_Black_Alpha = 1;
           Elevator_Black_OFF();
       }
    }

    private void Elevator_Black_ON()
    {
        if(Elevator_Black_Alpha == 0)
        {
           Player.CanMove = false;
        }

        PlayerDUDE.GetComponent<Animator>().SetBool("Talk",true);
        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        // At 0.9 per second, alpha goes from 0 to 1 in about 1.1 seconds. Color is a struct, so a
        // new value has to be built and assigned.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r,ElevatorImageAlpha.color.g,ElevatorImageAlpha.color.b,
        ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);

        if(ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            // Only the x and y of the other jumper are used; z becomes 0 through the Vector2
            // conversion.
            PlayerDUDE.transform.position = new Vector2(OTher_Jumper.transform.position.x,OTher_Jumper.transform.position.y);
            StartJump = false;
            // This hands the fade-out to the other jumper; this jumper stops fading because
            // StartJump is now false.
            Other_Jumper_Scr.StartFromOtherFlour = true;
        }

    }

    private void Elevator_Black_OFF()
    {
        if(Elevator_Black_Alpha == 1)
        {
            // With DontMove set, the player stays frozen and keeps the Talk pose after arriving.
            if(DontMove == true)
            {
                Player.CanMove = false;
            }
            else if(DontMove == false)
            {Player.CanMove = true;
            PlayerDUDE.GetComponent<Animator>().SetBool("Talk",false);}
        }
        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r,ElevatorImageAlpha.color.g,ElevatorImageAlpha.color.b,
        ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
        if(ElevatorImageAlpha.color.a <= 0)
        {
            Elevator_Black_Alpha = 0;
            StartFromOtherFlour = false;
            // Resets the sending jumper's flags so it can accept a new jump.
            Other_Jumper_Scr.StartJump = false;
            Other_Jumper_Scr.Elevator_Black_Alpha = 0;
            StartJump = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         // isActive is checked only on entry, so an inactive jumper never shows its prompt or
         // takes input.
         if(TalkInfo.CompareTag("Player") && isActive == true)
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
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
}
