/*
 * Checks that both settings menus write their volume to the same exposed mixer parameter, and that
 * the audio menu changes the quality level.
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SettingsTests : World
{
    [Fact]
    public void TheSlidersSetTheMixerVolumeAndTheDropdownTheQuality()
    {
        var mixer = new AudioMixer();
        SettingsMenu settings = Add<SettingsMenu>("Settings");
        settings.audioMixer = mixer;
        AUDIO_MENU audioMenu = Add<AUDIO_MENU>("AUDIO_MENU");
        audioMenu.audioMixer = mixer;
        Host.Frame();

        settings.SetVolume(-20f);
        Assert.True(mixer.GetFloat("volume", out float volume));
        Assert.Equal(-20f, volume);
        // The second menu overwrites the first menu's value on the shared mixer, so the read goes
        // from -20 to -35.
        audioMenu.SetVolume(-35f);
        mixer.GetFloat("volume", out volume);
        Assert.Equal(-35f, volume);
        audioMenu.SetQuality(1);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
    }
}
