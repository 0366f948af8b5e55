using UnityEngine;

/// <summary>
/// Fades the basement music in to 0.6, then out at 0.4 per second once GoToNextStrage is set.
/// </summary>
public class JOE_MUSIC : MonoBehaviour
{

    public CanFollow canFollow;
    private bool sceneisbegin = true;
    //AUDIO
    [Header("Sounds")]
    public AudioSource Basement_Horror_Music;

   
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (sceneisbegin && Basement_Horror_Music.volume < 0.6)
        {
            Basement_Horror_Music.volume = Basement_Horror_Music.volume + 0.1f * Time.deltaTime;
        }

        // Once reached, 0.6 disables the fade-in permanently.
        if (Basement_Horror_Music.volume >= 0.6 )
        {
            sceneisbegin = false;
        }

        if ( canFollow.GoToNextStrage)
        {
            Basement_Horror_Music.volume = Basement_Horror_Music.volume - 0.4f * Time.deltaTime;
        }




    }
}
