/*
 * Moves the player between two linked elevator points behind a fade to black. Pressing E inside an
 * active trigger starts a fade-in that freezes movement. At full black the player jumps to the
 * other jumper, which fades out, restores movement unless DontMove is set, and clears both
 * jumpers' flags once the overlay is clear.
 */
using UnityEngine;
using UnityEngine.UI;

public class BUISNESS_JUMPER : MonoBehaviour
{
    public bool isActive;
    public GameObject Elevator_Black;

    public Image ElevatorImageAlpha;

    /// <summary>
    /// Used as a flag: 0 when idle, 1 at full black and during the fade-out; E is ignored unless it
    /// is 0.
    /// </summary>
    public int Elevator_Black_Alpha;

    public GameObject PlayerDUDE;

    public BUISNESS_DUDE Player;

    public BUISNESS_JUMPER Other_Jumper_Scr;

    public GameObject OTher_Jumper;

    public bool PlayerIsHere;

    public GameObject BUTTON;

    public bool StartJump;

    public bool StartFromOtherFlour;

    public bool DontMove;

    void Start()
    {
         Elevator_Black_Alpha = 0;
    }

    void Update()
    {
         if (Input.GetKeyDown(KeyCode.E) & PlayerIsHere && isActive & !StartJump && Elevator_Black_Alpha == 0)
        {
             StartJump = true;
        }

        if (StartJump) 
         {
            Elevator_Black_ON();
         }

         if (StartFromOtherFlour) 
         {
          
          // Set on each fade-out frame, so the movement-restore block in Elevator_Black_OFF
          // repeats until the fade ends.
          Elevator_Black_Alpha = 1;
          Elevator_Black_OFF();
         }
    }

    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
         {
             Player.CanMove = false;
         }
         PlayerDUDE.GetComponent<Animator>().SetBool("Talk", true);
         ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
         // Adds 0.9 alpha per second, so a clear overlay turns black in about 1.1 seconds.
         ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + (0.9f * Time.deltaTime));
         if (ElevatorImageAlpha.color.a >= 1)
         {
             Elevator_Black_Alpha = 1;
             PlayerDUDE.transform.position = new Vector2(OTher_Jumper.transform.position.x, OTher_Jumper.transform.position.y);
             StartJump = false;
             // Hands the fade-out to the destination jumper; clearing StartJump stops this one's
             // fade-in.
             Other_Jumper_Scr.StartFromOtherFlour = true;
         }
    }

    void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
         {
             if (DontMove)
             {
                        Player.CanMove = false;
             }else if (!DontMove)
             {
             Player.CanMove = true;
             PlayerDUDE.GetComponent<Animator>().SetBool("Talk", false);
             }

         }
         ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
         ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - (0.9f * Time.deltaTime));
         if (ElevatorImageAlpha.color.a <= 0)
         {
             Elevator_Black_Alpha = 0;
             StartFromOtherFlour = false;
             // When the two jumpers point at each other, this clears the flag the source set to 1
             // at full black, which would otherwise block its next E press.
             Other_Jumper_Scr.StartJump = false;
             Other_Jumper_Scr.Elevator_Black_Alpha = 0;
             StartJump = false;
         }
    }

     private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player") && isActive) 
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
