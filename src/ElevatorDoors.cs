/*
 * Runs one elevator's door cycle and the player's transfer to another floor. Pressing E inside the
 * trigger sets Elevator_ON, which drives the two door bodies until the left door passes
 * EndDorPoint_L. Elevator_OFF then sends the doors back until the left one passes its start x, and
 * both are snapped home. If the player is not flagged in2DoorElevator, inGAME fades Elevator_Black
 * to opaque, moves the player to OTherDOORS and sets flags on OtherElevator, whose own Update
 * fades the image out again or loads NextScene.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ElevatorDoors : MonoBehaviour
{
    public bool Elevator_ON;
    public bool Elevator_OFF;

    public string ElevatorName;

    public bool StartFromOtherFlour;
    public ElevatorDoors OtherElevator;
    public GameObject OTherDOORS;

    public bool PlayerisHere;

    public bool ElevatorArrived;

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;

    public bool inGAME;

    public GameObject PlayerDUDE;
    public PlayerMovement Player;

    public Rigidbody2D LeftDoor;
    public Rigidbody2D RightDoor;

    private float StartDorPoint_L;
    public GameObject EndDorPoint_L;

    private float StartDorPoint_R;
    public GameObject EndDorPoint_R;

    private bool StartCleared;
    private bool EndCleared;

    public bool ElevatorIsON;

    [Header("Sounds")]
    public AudioSource DoorsSound;

    public bool NextSceneGates;
    public string NextScene;

    // Start is called before the first frame update
    void Start()
    {
        inGAME = false;
        Elevator_Black_Alpha = 0;
        // Starts true so the first E press can open the doors; opening clears it, and it is set
        // true again when a fade-out ends or by the other elevator.
        ElevatorArrived = true;
        PlayerisHere = false;
        StartFromOtherFlour = false;
        // The closed positions are captured once here, and the closing pass stops when the left
        // door's x drops below this value.
        StartDorPoint_L = LeftDoor.transform.position.x;
        StartDorPoint_R = RightDoor.transform.position.x;
        Elevator_ON = false;
        Elevator_OFF = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Elevator_ON)
        {
            // These velocities are set on every frame of the opening and keep each door's vertical
            // velocity, while the player is held still in the Talk animation.
            LeftDoor.velocity = new Vector2(0.5f, LeftDoor.velocity.y);
            RightDoor.velocity = new Vector2(-0.5f, RightDoor.velocity.y);
            PlayerDUDE.GetComponent<Animator>().SetBool("Talk", true);
            PlayerDUDE.GetComponent<Animator>().SetBool("isRUN", false);
            Player.CanMove = false;
        }

        if (LeftDoor.transform.position.x > EndDorPoint_L.transform.position.x && Elevator_ON)
        {
            Elevator_ON = false;
            LeftDoor.velocity = new Vector2(0, 0);
            RightDoor.velocity = new Vector2(0, 0);

            // Exactly one of these two branches runs, since the first leaves in2DoorElevator
            // unchanged: false starts the fade through inGAME, and true restores movement at speed
            // 85 and clears the flag.
            if (!Player.in2DoorElevator)
            {
                PlayerDUDE.GetComponent<Animator>().SetBool("BoyInElevator", true);
                Player.CanMove = false;
                inGAME = true;
            }
            if (Player.in2DoorElevator)
            {
                PlayerDUDE.GetComponent<Animator>().SetBool("BoyInElevator", false);
                PlayerDUDE.GetComponent<Animator>().SetBool("Talk", false);
                PlayerDUDE.GetComponent<Animator>().SetBool("isRUN", false);
                PlayerDUDE.GetComponent<SpriteRenderer>().sortingOrder = 10;
                Player.CanMove = true;
                Player.isRUN = false;
                Player.MoveSpeed = 85f;
                Player.in2DoorElevator = false;
            }

            Elevator_OFF = true;
        }
        else if (LeftDoor.transform.position.x > EndDorPoint_L.transform.position.x && !Elevator_ON)
        {
            Elevator_OFF = true;
        }

        

        if (Elevator_OFF)
        {
            LeftDoor.velocity = new Vector2(-0.5f, LeftDoor.velocity.y);
            RightDoor.velocity = new Vector2(0.5f, RightDoor.velocity.y);
        }

        // The door is only noticed after it has passed its start x, so both doors are snapped back
        // to their recorded x; building the position from a Vector2 sets z to 0.
        if (LeftDoor.transform.position.x < StartDorPoint_L)
        {
            Elevator_OFF = false;
            LeftDoor.velocity = new Vector2(0, 0);
            RightDoor.velocity = new Vector2(0, 0);
            LeftDoor.transform.position = new Vector2(StartDorPoint_L, LeftDoor.transform.position.y);
            RightDoor.transform.position = new Vector2(StartDorPoint_R, RightDoor.transform.position.y);
            Elevator_Black_Alpha = 0;
        }

        // The door sound plays on every press in range, but the door cycle only starts when
        // ElevatorArrived is true.
        if (Input.GetKeyDown(KeyCode.E) && PlayerisHere && ElevatorIsON)
        {
            DoorsSound.Play();
            if (ElevatorArrived)
            {
                Elevator_ON = true;
                ElevatorArrived = false;
            }
        }


        if (inGAME)
        {
            Elevator_Black_ON();
        }

        if (StartFromOtherFlour)
        {
            // Because the flag is forced to 1 on each frame, Elevator_Black_OFF clears the
            // player's Talk animation throughout the fade-out.
            Elevator_Black_Alpha = 1;
            Elevator_Black_OFF();
        }

    }

    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }


        // Alpha rises by 0.9 per second, so from 0 it reaches 1 after about 1.1 s, which is about
        // 67 frames at a deltaTime of 1/60.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            // Hand-off to the destination: the player is placed at OTherDOORS with z set to 0, and
            // OtherElevator is told to open its doors and run its fade-out.
            PlayerDUDE.transform.position = new Vector2(OTherDOORS.transform.position.x, OTherDOORS.transform.position.y);
            OtherElevator.StartFromOtherFlour = true;
            OtherElevator.ElevatorArrived = true;
            OtherElevator.Elevator_ON = true;
            
            PlayerisHere = false;
            inGAME = false;
        }
    }

    void Elevator_Black_OFF()
    {
        if (NextSceneGates == false)
        {
            // The door sound runs on every frame of the fade-out, but is not restarted while it
            // plays.
            if (DoorsSound.isPlaying == false)
            {
                DoorsSound.Play();
            }
            if (Elevator_Black_Alpha == 1)
            {
                PlayerDUDE.GetComponent<Animator>().SetBool("Talk", false);
            }
            Player.CanMove = false;

            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();


            ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
            // Once the image is transparent, this elevator is reset to accept another E press and
            // the player may move again.
            if (ElevatorImageAlpha.color.a <= 0)
            {
                Elevator_Black_Alpha = 0;
                StartFromOtherFlour = false;
                OtherElevator.Elevator_ON = false;
                ElevatorArrived = true;
                PlayerisHere = false;
                inGAME = false;
                Player.CanMove = true;
            }
        }
        else if (NextSceneGates)
        {
            // With NextSceneGates set there is no fade, because Update calls this on every frame
            // while StartFromOtherFlour is true, so the scene loads on the first such frame.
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
