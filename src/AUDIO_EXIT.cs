/*
 * Plays hover and click clips through one AudioSource. A click also calls Application.Quit right
 * after starting its clip.
 */
using UnityEngine;

public class AUDIO_EXIT : MonoBehaviour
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
