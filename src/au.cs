using UnityEngine;

public class au : MonoBehaviour
{
    private bool sceneisbegin = true;
    public bool sceneisend;
    [Header("Sounds")]
    public AudioSource Horror_Music;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // Fades in to 0.3 at 0.2 per second, about 1.5 s from silence.
        if (sceneisbegin == true && Horror_Music.volume < 0.3)
        {
            Horror_Music.volume += 0.2f * Time.deltaTime;
        }
        if (Horror_Music.volume >= 0.3)
        {
            sceneisbegin = false;
        }
        // Volume goes below 0 once the fade finishes; AudioSource clamps it to 0.
        if (sceneisend == true)
        {
            Horror_Music.volume -= 0.4f * Time.deltaTime;
        }
    }
}
