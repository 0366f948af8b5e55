/*
 * Checks the pause menu against one mixer shared by both tests. Each test builds a PouseMenu whose
 * menu and settings objects start hidden, then runs one frame so the component starts. It then
 * drives the menu with Escape presses and with direct Resume and Quit calls. The assertions read
 * the menu's active flag, Time.timeScale and the mixer's "SoundVolume" parameter, which a pause
 * drops to -80 and a resume sets back to 0.
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class PauseTests : World
{
    readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// GameIsPoused is static, so each test clears it first; a pause left over from an earlier test
    /// would otherwise make the first Escape resume instead of pause.
    /// </summary>
    public PauseTests() => PouseMenu.GameIsPoused = false;

    PouseMenu PauseMenu()
    {
        PouseMenu pause = Add<PouseMenu>("Canvas");
        pause.audioSOUNDS = mixer;
        pause.PouseMenuUI = new GameObject("PouseMenu");
        pause.SettingsMENU = new GameObject("SettingsMENU");
        // Both objects start hidden, so the first Escape is what makes the pause menu visible.
        pause.PouseMenuUI.SetActive(false);
        pause.SettingsMENU.SetActive(false);
        return pause;
    }

    float SoundVolume()
    {
        // Reads back the exposed parameter that pausing and resuming write.
        mixer.GetFloat("SoundVolume", out float value);
        return value;
    }

    [Fact]
    public void EscapePausesTimeAndSoundAndEscapeAgainResumes()
    {
        PouseMenu pause = PauseMenu();
        Host.Frame();

        Press(KeyCode.Escape);
        Assert.True(pause.PouseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(-80f, SoundVolume());

        Press(KeyCode.Escape);
        Assert.False(pause.PouseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, SoundVolume());
    }

    [Fact]
    public void ResumeClosesSettingsKeepsTheVolumeAndEscapePausesAgainQuitQuits()
    {
        PouseMenu pause = PauseMenu();
        AUDIO_MENU audioMenu = Add<AUDIO_MENU>(pause.SettingsMENU);
        audioMenu.audioMixer = mixer;
        // The options component is wired to hide the pause menu object and to show the settings
        // object, so the settings can be reached from the pause menu.
        menu_Sound_Options options = Add<menu_Sound_Options>("OPTIONS");
        options.ButtonSound = options.gameObject.AddComponent<AudioSource>();
        options.DISUPEAR = pause.PouseMenuUI;
        options.UPEAR = pause.SettingsMENU;
        Host.Frame();

        Press(KeyCode.Escape);
        options.PlayClickSound();
        audioMenu.SetVolume(-10f);
        // After the click and the volume change, the settings object must be the one on screen
        // before Resume is called.
        Assert.True(pause.SettingsMENU.activeSelf);
        pause.Resume();
        Assert.False(pause.PouseMenuUI.activeSelf);
        Assert.False(pause.SettingsMENU.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, SoundVolume());
        // "volume" is a separate parameter from "SoundVolume": Resume resets the pause mute to 0
        // but keeps the -10 chosen in the settings.
        mixer.GetFloat("volume", out float volume);
        Assert.Equal(-10f, volume);

        Press(KeyCode.Escape);
        Assert.True(pause.PouseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Escape pauses again after a Resume from the settings, and Quit only sets the host's quit
        // request.
        Assert.False(Host.QuitRequested);
        pause.Quit();
        Assert.True(Host.QuitRequested);
    }
}
