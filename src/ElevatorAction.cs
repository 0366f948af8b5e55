/*
 * Raises an elevator at one unit per second when E is pressed with the player inside, and stops it
 * once it rises past StopPoint's height. Starting closes the cabin walls, runs the indicator
 * animation and plays the engine sound. Stopping removes the left wall and the backdrop, mutes the
 * engine and sets PlayBell. Both heights are read once in Start, so StopPoint must already be
 * placed by then.
 */
using UnityEngine;

public class ElevatorAction : MonoBehaviour
{

    public Rigidbody2D ElevatorRb;
    public GameObject ElevatorClose;
    public GameObject ElevatorLeftClose;
    public GameObject ElevatorIndicator;

    public GameObject ElevatorZaslon;
    
    public PlayerMovement Player;

    Animator Indicator;

    // конечная точка остановки, на основании нее тригерится сценка и убираются фоны
    public GameObject StopPoint;
    public float StartPosition;
    public float StopPosition;

    public bool PlayBell;

    [Header("Sounds")]
    public AudioSource ElevatorSound;
    public AudioSource ElevatorBellSound;
    void Start()
    {
        StartPosition = transform.position.y;
        StopPosition = StopPoint.transform.position.y;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && Player.inElevator )
        {
            // Only the vertical speed is set; the current horizontal velocity is kept.
            ElevatorRb.velocity = new Vector2(ElevatorRb.velocity.x, 1); // движение вверх
            ElevatorClose.SetActive(true); // корпусирование лифта
            ElevatorLeftClose.SetActive(true); // левая корпусирующая часть
            Indicator = ElevatorIndicator.GetComponent<Animator>(); // раскрытие индикатора
            Indicator.SetBool("ElevatorMove", true); // раскрытие индикатора
            Player.E_BUTTON = false;

            ElevatorSound.Play();
        }
        if (transform.position.y > StopPosition)
        {
            ElevatorRb.velocity = new Vector2(0, 0); // остановка лифта
            // Indicator is fetched only in the E branch, so this relies on the elevator having
            // been started before it passes StopPosition; the block then repeats every frame while
            // above it.
            Indicator.SetBool("ElevatorMove", false);
            ElevatorLeftClose.SetActive(false); // убрать левую корпусирующую часть
            ElevatorZaslon.SetActive(false); // убрать фон
            ElevatorSound.mute = true; // стоп двигателя
            PlayBell = true;
        }
    }
}
