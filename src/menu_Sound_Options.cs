/*
 * PlayHoverSound plays a hover clip. PlayClickSound plays a click clip and swaps the visible panel
 * by deactivating DISUPEAR and activating UPEAR.
 */
using UnityEngine;

public class menu_Sound_Options : MonoBehaviour
{
    public AudioSource ButtonSound;
    public GameObject DISUPEAR;
    public GameObject UPEAR;
    public AudioClip ClickSound;
    public AudioClip HoverSound;

    public void PlayClickSound()
    {
        ButtonSound.PlayOneShot(ClickSound);
        DISUPEAR.SetActive(false);
        UPEAR.SetActive(true);
        
    }
    public void PlayHoverSound()
    {
        ButtonSound.PlayOneShot(HoverSound);
    }
}
