/*
 * Plays CREEP_SOUND the first time an object tagged Player enters this trigger. After that, play
 * stays false, so later entries are silent.
 */
using UnityEngine;

public class CREED_SOUNDS : MonoBehaviour
{
    private bool play = true;

    public AudioSource CREEP_SOUND;

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.CompareTag("Player") && play == true)
        {
            CREEP_SOUND.Play();
            play = false;
        }
    }
}
