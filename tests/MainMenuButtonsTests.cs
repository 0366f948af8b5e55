/*
 * Checks the main menu's buttons through their components: resuming with no save, the click that
 * fades the menu music and loads PARTY, the hover and click sounds, the options panel swap,
 * quitting, and the delayed menu panel. The scene tests load MENU, build it with MenuScene.Build
 * and time each change with Host.Run. The other tests make bare GameObjects and wire the
 * components themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuButtonsTests : World
{
    [Fact]
    public void ResumeWithNothingSavedStartsAtIntro()
    {
        Load("MENU");
        MainMenu menu = MenuScene.Build(out _);
        Host.Run(0.5f);
        menu.ResumeGame();
        // The load comes about 3 s after ResumeGame, and Intro is active by 3.1 s.
        Host.Run(3.1f);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuMusicStaysAt08AndTheClickFadesItOutThenLoadsParty()
    {
        Load("MENU");
        MenuScene.Build(out MenuSound sound);
        AudioSource music = sound.Horror_Music;
        Host.Run(2.5f);
        Assert.Equal(0.8f, music.volume, 0.02f);

        sound.PlayClickSound();
        Assert.True(sound.ButtonSound.isPlaying);
        Host.Run(3f);
        Assert.Equal(0f, music.volume);
        Assert.True(sound.Elevator_Black.GetComponent<Image>().color.a >= 1f);
        // The scene changes about 6 s after the click: it is still MENU at 5.9 s and PARTY at 6.1
        // s.
        Host.Run(2.9f);
        Assert.Equal("MENU", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("PARTY", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ButtonSoundsPlayTheirClipsOptionsSwapsPanelsExitQuits()
    {
        var buttons = new GameObject("Buttons");
        AudioSource source = buttons.AddComponent<AudioSource>();
        Buttons_Sounds sounds = Add<Buttons_Sounds>(buttons);
        sounds.ButtonSound = source;
        sounds.ClickSound = Clip(0.5f);
        sounds.HoverSound = Clip(0.25f);
        var main = new GameObject("MainPanel");
        var options = new GameObject("OptionsPanel");
        options.SetActive(false);
        menu_Sound_Options optionsButton = Add<menu_Sound_Options>(buttons);
        optionsButton.ButtonSound = source;
        optionsButton.ClickSound = Clip(0.5f);
        optionsButton.DISUPEAR = main;
        optionsButton.UPEAR = options;
        AUDIO_EXIT exit = Add<AUDIO_EXIT>(buttons);
        exit.ButtonSound = source;
        exit.ClickSound = Clip(0.5f);
        Host.Frame();

        // The hover clip is 0.25 s, so it has ended by 0.3 s. The 0.5 s click clip is still
        // playing at 0.3 s and done by 0.6 s.
        sounds.PlayHoverSound();
        Host.Run(0.3f);
        Assert.False(source.isPlaying);
        sounds.PlayClickSound();
        Host.Run(0.3f);
        Assert.True(source.isPlaying);
        Host.Run(0.3f);
        Assert.False(source.isPlaying);

        optionsButton.PlayClickSound();
        Assert.True(source.isPlaying);
        Assert.False(main.activeSelf);
        Assert.True(options.activeSelf);

        // Exiting is read from Host.QuitRequested, which stays false until the exit click.
        Assert.False(Host.QuitRequested);
        exit.PlayClickSound();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TheMenuPanelShowsAfterFourAndAHalfSeconds()
    {
        var panel = new GameObject("MENU");
        panel.SetActive(false);
        Add<Show_MENU>("Show_MENU").MENU = panel;
        // The panel appears about 4.5 s in: it is off at 4.4 s and on at 4.6 s.
        Host.Run(4.4f);
        Assert.False(panel.activeSelf);
        Host.Run(0.2f);
        Assert.True(panel.activeSelf);
    }
}
