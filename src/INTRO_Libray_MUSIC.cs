using UnityEngine;

/// <summary>
/// Fades the horror music in to 0.6 at 0.1 per second, which takes 6 seconds from silent.
/// </summary>
public class INTRO_Libray_MUSIC : MonoBehaviour
{


    private bool sceneisbegin = true;
    public bool sceneisend = false;
    //AUDIO
    [Header("Sounds")]
    public AudioSource Horror_Music;


   

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (sceneisbegin && Horror_Music.volume < 0.6)
        {
            Horror_Music.volume = Horror_Music.volume + 0.1f * Time.deltaTime;
        }

        // Ends the fade-in for good, so later volume drops are not undone.
        if (Horror_Music.volume >= 0.6 )
        {
            sceneisbegin = false;
        }

        // Falls at 0.4 per second each frame; AudioSource clamps volume at 0.
        if (sceneisend)
        {
            Horror_Music.volume = Horror_Music.volume - 0.4f * Time.deltaTime;
        }




    }
}
