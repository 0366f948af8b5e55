using UnityEngine;

/// <summary>
/// Music of the manhole level. Other scripts set these public flags; Update turns each Play flag
/// (StartRED, Cains) into a single Play() call and clears it, while Stop flags fade volume each
/// frame.
/// </summary>
public class music_Man_Hole2 : MonoBehaviour
{
    public bool StartRED;
    public bool Cains;
    public bool StopPlay_BACK2;
    public bool StopSnap;

    [Header("Sounds")]
    public AudioSource RED_MUSIC;
    public AudioSource CAINS_MUSIC;
    public AudioSource BACK2_MUSIC;
    public AudioSource INTRO_SNAP;

    // Update is called once per frame
    void Update()
    {
        if (StartRED == true)
        {
            RED_MUSIC.Play();
            StartRED = false;
        }
        if (Cains == true)
        {
            CAINS_MUSIC.Play();
            Cains = false;
        }
        // Fades at 0.7 per second, so from volume 1 the music stops after about 1.4 s.
        if (StopPlay_BACK2 == true && BACK2_MUSIC.volume > 0)
        {
            BACK2_MUSIC.volume -= 0.7f * Time.deltaTime;
        }
        // The snap fades the same way, then stops and gets volume 1 back so a later Play is
        // audible.
        if (StopSnap == true)
        {
            if (INTRO_SNAP.volume > 0)
            {
                INTRO_SNAP.volume -= 0.7f * Time.deltaTime;
            }
            if (INTRO_SNAP.volume <= 0)
            {
                INTRO_SNAP.Stop();
                INTRO_SNAP.volume = 1;
                StopSnap = false;
            }
        }
    }
}
