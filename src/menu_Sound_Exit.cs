/*
 * Plays a hover clip on hover; a click plays the click clip through ButtonSound and then quits the
 * application.
 */
using UnityEngine;

public class menu_Sound_Exit : MonoBehaviour
{
    public AudioSource ButtonSound;
    public AudioClip ClickSound;
    public AudioClip HoverSound;

    public void PlayClickSound()
    {
        ButtonSound.PlayOneShot(ClickSound);
        Application.Quit();
    }
    public void PlayHoverSound()
    {
        ButtonSound.PlayOneShot(HoverSound);
    }
}
