using UnityEngine;

/// <summary>
/// Raises the background music to 0.6 when the scene opens and lowers it once the door script sets
/// BACKsoundsOFF.
/// </summary>
public class Library_Back_MuS : MonoBehaviour
{
    public RoomDOORS roomDOORS;
    [Header("Sounds")]
    public AudioSource Horror_Music;
    private bool sceneisbegin = true;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneisbegin && Horror_Music.volume < 0.6) //Если сцена начинается при старте, медленно включаем фоновую дорелку
        {
            // At 0.4 per second, starting from silence reaches 0.6 in about 1.5 seconds.
            Horror_Music.volume = Horror_Music.volume + 0.4f * Time.deltaTime;
        }

        if (Horror_Music.volume >= 0.6)
        {
            sceneisbegin = false;
        }


        if (roomDOORS.BACKsoundsOFF) //Если сантехник сворачивает их, то выключаем музыку
        {
            // No lower bound in code; AudioSource clamps volume at 0.
            Horror_Music.volume = Horror_Music.volume - 0.4f * Time.deltaTime;
        }
    }
}
