/*
 * Plays the horror sound the first time an object named "DUDE" enters the trigger; playerishere
 * then blocks any replay.
 */
using UnityEngine;

public class HORROR_SOUND_ONE : MonoBehaviour
{
    public bool playerishere;

    [Header("Sounds")]
    public AudioSource Horror_Sound;

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && playerishere == false)
        {
            Horror_Sound.Play();
            playerishere = true;
        }
    }
}
