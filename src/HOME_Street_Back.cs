/*
 * Fades the horror music in at 0.2 volume per second until it reaches 0.5, about 2.5 seconds from
 * silence, and then stops fading in for good. Once the exit scene reports EXIT_ON, it fades the
 * music out at 0.4 per second.
 */
using UnityEngine;

public class HOME_Street_Back : MonoBehaviour
{
    public Exit_Scene exit_Scene;
    
    private bool sceneisbegin = true;

    [Header("Sounds")]
    public AudioSource Horror_Music;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
        
        if (sceneisbegin && Horror_Music.volume < 0.5)
        {
        Horror_Music.volume = Horror_Music.volume + 0.2f * Time.deltaTime;
        }

        if (Horror_Music.volume >= 0.5)
        {
            sceneisbegin = false;
        }


        if (exit_Scene.EXIT_ON)
        {
            Horror_Music.volume = Horror_Music.volume - 0.4f * Time.deltaTime;
        }
        
        

    }
}
