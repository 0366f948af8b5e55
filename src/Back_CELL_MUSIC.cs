/*
 * Fades the basement music in at 0.1 volume per second until it reaches 0.6, about six seconds
 * from silence, then stops raising it.
 */
using UnityEngine;

public class Back_CELL_MUSIC : MonoBehaviour
{

     bool sceneisbegin = true;

    [Header("Sounds")]
    public AudioSource Basement_Horror_Music;

    void Start()
    {
        
    }

    void Update()
    {

         if (sceneisbegin && Basement_Horror_Music.volume < 0.6f) 
        {
            Basement_Horror_Music.volume = Basement_Horror_Music.volume + (0.1f * Time.deltaTime);
        }

        if (Basement_Horror_Music.volume >= 0.6f) 
        {
            sceneisbegin = false;
        }
        
    }
}
