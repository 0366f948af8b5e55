using UnityEngine;

public class SELFIE_PHOTO : MonoBehaviour
{
    public AudioSource PhotoSound;
    public AudioClip ClickSound;

    // When we push our button
    public void PlayClickSound()
    {
        PhotoSound.PlayOneShot(ClickSound);
    }
}
