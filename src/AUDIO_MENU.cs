/*
 * Sends a volume to the mixer's exposed "volume" parameter and a quality index to QualitySettings.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AUDIO_MENU : MonoBehaviour
{
    public AudioMixer audioMixer;

    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("volume",volume);
    }

    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }

}
