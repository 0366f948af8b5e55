using UnityEngine;

/// <summary>
/// Fades the music in to 0.3, fades it out after Prisl arrives, and plays the bad track once on
/// deadsound.
/// </summary>
public class Elevator_BACK_MUSIC : MonoBehaviour
{
    public PlayerMovement playerMovement;
    private bool sceneisbegin = true;
    [Header ("Sounds")]
    public AudioSource Back_Music;
    public AudioSource Back_Music_BAD;
    public AudioSource Bell_Elevator;
    public ElevatorAction  elevatorAction;
    public ElevatAction_Prisl_Check elevatAction_Prisl_Check;
    public Emillio         emillio;
    private bool letsplay;
    private bool letsplayExit;
    private bool letsplayBell;
    public ElevatorDoors elevatorDoors;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // From 0 at 0.1 per second, reaching 0.3 takes about 3 s.
        if(sceneisbegin == true  && Back_Music.volume < 0.3)
        {
            Back_Music.volume += 0.1f * Time.deltaTime;
        }
        
        if(Back_Music.volume >= 0.3)
        {
            sceneisbegin = false;
        }

        // Runs together with the fade-in above; at 0.15 per second down against 0.1 up, the volume
        // falls.
        if(elevatAction_Prisl_Check.Prisl_Here == true)
        {
            Back_Music.volume -= 0.15f * Time.deltaTime;
        }

        if(emillio.deadsound == true && letsplay == false)
        {
            Back_Music_BAD.Play();
            letsplay = true;
        }
        // The elevator keeps PlayBell set at its stop, so the bell is played only the first time.
        if(elevatorAction.PlayBell == true && letsplayBell == false)
        {
            Bell_Elevator.Play();
            letsplayBell = true;
        }
        if(letsplayExit == true)
        {
            Back_Music_BAD.volume -= 0.15f * Time.deltaTime;
        }
        // Once Elevator_ON is seen, letsplayExit stays true and the bad track keeps fading out.
        if(elevatorDoors.Elevator_ON == true)
        {
            letsplayExit = true;
        }
    }
}
