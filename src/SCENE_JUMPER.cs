/*
 * Moves the player between two paired jump points behind a black fade. Pressing E inside an active
 * trigger starts a fade-in that freezes the player. At full opacity the player is placed at the
 * partner point, and the partner's script runs a fade-out. During that fade-out the partner
 * toggles the skeleton objects and frees the player unless DontMove is set. At zero opacity it
 * resets its own flags and this script's flags, so either point can be used again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SCENE_JUMPER : MonoBehaviour
{
    public bool isActive;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;

    public GameObject PlayerDUDE;
    public BAM_CONTROLLER Player;
    public SCENE_JUMPER Other_Jumper_Scr;
    public GameObject OTher_Jumper;
    public bool PlayerIsHere;
    public GameObject BUTTON;
    
    public bool StartJump;
    public bool StartFromOtherFlour;

    public bool DontMove;

    public GameObject SKELETS_a1;
    public GameObject SKELETS_a2;
    public GameObject SKELETS_f1;
    public GameObject SKELETS_f2;


    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    void Update()
    {
        // ON
        if (Input.GetKeyDown(KeyCode.E) & PlayerIsHere & !StartJump & isActive & Elevator_Black_Alpha == 0)
        {
            StartJump = true;
        }

        if (StartJump)
        {
            Elevator_Black_ON();
        }

        if(StartFromOtherFlour)
        {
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


        PlayerDUDE.GetComponent<Animator>().SetBool("TalkF",true);

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        // Alpha grows by 0.9 per second, so starting from clear the teleport happens after about
        // 1.1 seconds.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + (0.9f * Time.deltaTime));

        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            PlayerDUDE.transform.position = new Vector2(OTher_Jumper.transform.position.x, OTher_Jumper.transform.position.y);
            StartJump = false;
            Other_Jumper_Scr.StartFromOtherFlour = true;
        }
    }

    void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
        {
            SKELETS_a1.SetActive(true);
        }
        SKELETS_a2.SetActive(true);
        SKELETS_f1.SetActive(false);
        SKELETS_f2.SetActive(false);
        if (DontMove)
        {
            Player.CanMove = false;
            
        }
        else if (!DontMove)
        {
            Player.CanMove = true;
            PlayerDUDE.GetComponent<Animator>().SetBool("TalkF",false);
        }
        
        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - (0.9f * Time.deltaTime));

        if (ElevatorImageAlpha.color.a <= 0)
        {
            Elevator_Black_Alpha = 0;
            StartFromOtherFlour = false;
            // Resetting the partner's Elevator_Black_Alpha to 0 re-arms its E press, which its own
            // fade-in had left at 1.
            Other_Jumper_Scr.StartJump = false;
            Other_Jumper_Scr.Elevator_Black_Alpha = 0;
            StartJump = false;
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Entry counts only while isActive is set, but leaving always clears PlayerIsHere and
        // hides the button.
        if (TalkInfo.CompareTag("Player") && isActive)
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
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
}
