/*
 * Acts as a flag-driven sound board: other code sets the public Play and Stop booleans, and Update
 * turns them into AudioSource calls on the next frame. Each Play flag starts its clip and resets
 * itself, so setting it once gives one Play. Each Stop flag fades its source's volume down over
 * time. Only the snap fade then stops the clip, restores volume 1 and clears its flag; the others
 * stay set and leave their source at zero volume.
 */
using UnityEngine;

public class UNSOLVED_BACK_MUSIC : MonoBehaviour
{
    public bool Detect_Cor_Horror_StartPlay;
    public bool Detect_Cor_Horror_StopPlay;

    public bool PlaySnap;
    public bool StopSnap;
    public bool PlayStreetSnapper;
    public bool StopStreetSnapper;
    public bool PlayToiletStoner;
    public bool StopToiletStoner;
    public bool PlayFraser;
    public bool StopFraser;

    [Header("Sounds")]
    public AudioSource Detect_Cor_Horror_Music;
    public AudioSource OHARA_DRUMS;
    public AudioSource GOOD_MEET_DEAD;
    public AudioSource SPIDER;
    public AudioSource INTRO_SNAP;
    public AudioSource STREET_SNAP;
    public AudioSource ToiletSTONER;
    public AudioSource ToiletFRASERHORROR;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PlaySnap == true)
        {
            INTRO_SNAP.Play();
            PlaySnap = false;
        }
       if (StopSnap == true) 
        {
            if (INTRO_SNAP.volume > 0)
            {
                // At 0.7 per second, a clip at full volume fades out in about 1.4 s (1 / 0.7).
                INTRO_SNAP.volume -= 0.7f * Time.deltaTime;
            }
            if (INTRO_SNAP.volume <= 0)
            {
                INTRO_SNAP.Stop();
                // Restoring volume 1 lets a later PlaySnap be heard. Nothing in this class resets
                // the volume of the other faded sources.
                INTRO_SNAP.volume = 1;
                StopSnap = false;
            } 
        }
        if (PlayFraser == true)
        {
            ToiletFRASERHORROR.Play();
            PlayFraser = false;
        }
        // StopFraser is never cleared here. Once the volume reaches 0 this condition simply fails,
        // and the flag stays set.
        if (StopFraser == true && ToiletFRASERHORROR.volume > 0)
        {
            ToiletFRASERHORROR.volume -= 0.7f * Time.deltaTime;
        }
        
        if (PlayToiletStoner == true) 
        {
            ToiletSTONER.Play();
            PlayToiletStoner = false;
        }
        if (StopToiletStoner == true && ToiletSTONER.volume > 0)
        {
            ToiletSTONER.volume -= 0.7f * Time.deltaTime;

        }
        if (PlayStreetSnapper == true)
        {
            STREET_SNAP.Play();
            PlayStreetSnapper = false;
        }
        if (StopStreetSnapper == true && STREET_SNAP.volume > 0)
        {
            STREET_SNAP.volume -= 0.7f * Time.deltaTime;

        }

        
        if (Detect_Cor_Horror_StartPlay == true)
        {
            // Resetting to 1 before Play undoes an earlier fade. If StopPlay is still true,
            // though, the fade below resumes at once.
            Detect_Cor_Horror_Music.volume = 1f;
            Detect_Cor_Horror_Music.Play();
            Detect_Cor_Horror_StartPlay = false;
        }
        if (Detect_Cor_Horror_StopPlay == true && Detect_Cor_Horror_Music.volume > 0) 
        {
            // This fade is slower than the others: at 0.4 per second it takes about 2.5 s from
            // full volume.
            Detect_Cor_Horror_Music.volume -= 0.4f * Time.deltaTime;
        }
    }
}
