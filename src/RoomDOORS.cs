/*
 * Handles one door of a paired elevator. Pressing E inside the trigger while ElevatorIsON is set
 * raises Elevator_ON. On the next frame this plays the player's enter or exit animation, chosen by
 * Player.inDOOR. During an entry with TRACH set, a black image fades in; at full opacity the
 * player is moved to the partner door, and the partner is told to fade out. The fade-out finishes
 * by re-arming that door and raising its own Elevator_ON so the exit animation plays, or it loads
 * NextScene instead when NextSceneGates is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoomDOORS : MonoBehaviour
{

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;   
    public int Elevator_Black_Alpha;   
    
    public GameObject PlayerDUDE;
    public PlayerMovement Player;
    public bool Elevator_ON;
    public bool StartFromOtherFlour;
    public RoomDOORS OtherElevator;
    public GameObject OTherDOORS;
    public bool PlayerisHere;
    public bool inGAME;
    public bool ElevatorIsON;
    public bool NextSceneGates;
    public string NextScene;
    public bool TRACH;

    public bool BACKsoundsOFF;

    void Start()
    {
        inGAME = false;
        Elevator_Black_Alpha = 0;
        PlayerisHere = false;
        StartFromOtherFlour = false;
        Elevator_ON = false;
    }

    void Update()
    {
        if (Elevator_ON)
        {
            // Elevator_ON acts as a one-frame request; clearing it first means the animation flags
            // below are set once per request.
            Elevator_ON = false;

            // The enter path runs only when the player is not in a door and INIsDONE is false;
            // inGAME then lets the fade begin.
            if (!Player.inDOOR && !Player.INIsDONE)
            {
                PlayerDUDE.GetComponent<Animator>().SetBool("isIN", true); 
                PlayerDUDE.GetComponent<Animator>().SetBool("isRUN", false); 
                PlayerDUDE.GetComponent<Animator>().SetBool("isOUT", false);
                Player.CanMove = false;
                inGAME = true;

            }
                

            else if (Player.inDOOR)
            {
                PlayerDUDE.GetComponent<Animator>().SetBool("isOUT", true);
                PlayerDUDE.GetComponent<Animator>().SetBool("isIN", false); 
                PlayerDUDE.GetComponent<Animator>().SetBool("isRUN", false);
                Player.isRUN = false; 
                // The exit path sets MoveSpeed to 85 and clears inDOOR, so the next request takes
                // the enter path again.
                Player.MoveSpeed = 85;
                Player.inDOOR = false;
                inGAME = false;
            }
        }

        // ON
        if (Input.GetKeyDown(KeyCode.E) & PlayerisHere & ElevatorIsON)
        {
            Elevator_ON = true;

        }

        // OFF
        else if (Input.GetKeyDown(KeyCode.E) & !PlayerisHere & ElevatorIsON)
        {
            Elevator_ON = false;
        }

        // Fading needs all three conditions: the enter animation has started, the player is still
        // in the trigger, and TRACH is set. TRACH is cleared when the fade completes, so the fade
        // does not repeat.
        if(inGAME & PlayerisHere & TRACH)
        {
            Elevator_Black_ON();
            BACKsoundsOFF = true;
        }

        if(StartFromOtherFlour)
        {
            // Forcing this to 1 on every frame keeps Elevator_Black_OFF holding the player still
            // until the fade-out completes.
            Elevator_Black_Alpha = 1;
            Elevator_Black_OFF();
        }


    }
    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorIsON = false;
        }

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        // Alpha rises by 0.9 per second, so a fully clear image reaches 1 after about 1.1 seconds.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + (0.9f * Time.deltaTime));

        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            PlayerDUDE.transform.position = new Vector2(OTherDOORS.transform.position.x, OTherDOORS.transform.position.y);
            OtherElevator.StartFromOtherFlour = true;
            OtherElevator.Elevator_ON = true;
            inGAME = false;
            TRACH = false;
            OtherElevator.inGAME = false;
            Debug.Log("HelloON: " + this.gameObject.name);
        }

    }

    void Elevator_Black_OFF()
    {
        if (!NextSceneGates)
        {
            if (Elevator_Black_Alpha == 1)
            {
                Player.CanMove = false;
            }

            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
            ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - (0.9f * Time.deltaTime));

            if (ElevatorImageAlpha.color.a <= 0)
            {
                Elevator_Black_Alpha = 0;
                StartFromOtherFlour = false;
                OtherElevator.Elevator_ON = false;
                Elevator_ON = true;
                inGAME = false;
                TRACH = true;

                ElevatorIsON = true;
                Player.INIsDONE = false;
            }
        }

        else if (NextSceneGates)
        {
            SceneManager.LoadScene(NextScene);

        }
    }

    private void OnTriggerEnter2D(Collider2D Info)
    {
        if (Info.name == "DUDE")
        {
            PlayerisHere = true;
        }
        
    }

    private void OnTriggerExit2D(Collider2D Info)
    {
        if (Info.name == "DUDE")
        {
            PlayerisHere = false;
        }

    }
}
