using UnityEngine;

public class AddForceToBlev : MonoBehaviour
{
    public ParticleSystem Blev;
    public float blevspeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        var main = Blev.main;
        main.startSpeed = blevspeed;
        // Grows per frame, so frame-rate dependent: 60 fps adds 6 per second.
        blevspeed += 0.1f;
    }
}
