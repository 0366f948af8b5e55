using UnityEngine;

/// <summary>
/// Plays the bleed particles only while the player named "DUDE" is inside the trigger.
/// </summary>
public class Head_Pl_detector : MonoBehaviour
{
    public ParticleSystem Blood_Blea;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            Blood_Blea.Play();
        }

    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            Blood_Blea.Stop();
        }

    }
}
