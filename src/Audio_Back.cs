/*
 * Plays FALL and SCREEM together the first time a collider named DUDE enters. Clearing SoundisPlay
 * then stops any repeat.
 */
using UnityEngine;

public class Audio_Back : MonoBehaviour
{
    [Header ("Sounds")]
    public AudioSource FALL;
    public AudioSource SCREEM;
    private bool SoundisPlay = true;
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && SoundisPlay)
        {
            FALL.Play();
            SCREEM.Play();
            SoundisPlay = false;
        }
    }
}
