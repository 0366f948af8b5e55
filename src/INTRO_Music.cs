/*
 * Fades the scene audio in and then out. Background music rises at 0.1 per second until it reaches
 * 0.6, which takes about six seconds from silence, and the ventilator rises toward 0.3 at the same
 * rate. Once the player is sitting in the taxi, the music, ventilator and taxi sound fade down
 * each frame.
 */
using UnityEngine;

public class INTRO_Music : MonoBehaviour
{

   
    private bool sceneisend = false;
    private bool sceneisbegin = true;
    public PlayerMovement playerMovement;
    public GameObject Ventilator;
    //AUDIO
    [Header("Sounds")]
    public AudioSource Back_Music;
    public AudioSource TAXI_SOUND;




    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (sceneisbegin && Back_Music.volume < 0.6)
        {
            Back_Music.volume = Back_Music.volume + 0.1f * Time.deltaTime;
        }
        if (sceneisbegin && Ventilator.GetComponent<AudioSource>().volume < 0.3)
        {
            Ventilator.GetComponent<AudioSource>().volume = Ventilator.GetComponent<AudioSource>().volume + 0.1f * Time.deltaTime;
        }

        // Clearing sceneisbegin also ends the ventilator fade-in, which reaches 0.3 three seconds
        // earlier when both start at zero.
        if (Back_Music.volume >= 0.6 )
        {
            sceneisbegin = false;
        }

        if (playerMovement.SitingInTaxi)
        {
            Back_Music.volume = Back_Music.volume - 0.3f * Time.deltaTime;
            TAXI_SOUND.volume = TAXI_SOUND.volume - 0.1f * Time.deltaTime;
            Ventilator.GetComponent<AudioSource>().volume = Ventilator.GetComponent<AudioSource>().volume - 0.3f * Time.deltaTime;
            // sceneisend makes the taxi sound start once instead of restarting every frame.
            if (!sceneisend)
            {
                TAXI_SOUND.Play();
                sceneisend = true;
            }
        }






    }
}
