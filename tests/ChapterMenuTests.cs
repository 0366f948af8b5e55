/*
 * Drives the menu, intro and end-screen scripts through simulated time and checks what they
 * change: music fading in, objects switched on or off, a black image fading in, the next scene
 * loading about three seconds after a button, and the quit request.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChapterMenuTests : World
{
    [Fact]
    public void UnsolvedPlayHidesTheButtonsFadesAndLoadsInvestigation()
    {
        Load("UNSOLVED_MENU");
        Unsolver_MENU menu = Add<Unsolver_MENU>("Menu");
        menu.Elevator_Black = Black().gameObject;
        menu.Back_Music = menu.gameObject.AddComponent<AudioSource>();
        // Volume starts at 0 so the 0.8 read after 2.5 seconds can only come from the menu fading
        // it in.
        menu.Back_Music.volume = 0f;
        menu.Start_Sound = menu.gameObject.AddComponent<AudioSource>();
        menu.Start_Sound.clip = Clip(1f);
        menu.PLAY_BUTTON = new GameObject("PLAY");
        menu.EXIT_BUTTON = new GameObject("EXIT");
        Host.Run(2.5f);
        Assert.Equal(0.8f, menu.Back_Music.volume, 0.02f);

        menu.PlayGame();
        Assert.True(menu.Start_Sound.isPlaying);
        Assert.False(menu.PLAY_BUTTON.activeSelf);
        Assert.False(menu.EXIT_BUTTON.activeSelf);
        // Kept in locals before the scene changes, so the checks after the load do not go through
        // menu.
        Image black = menu.Elevator_Black.GetComponent<Image>();
        AudioSource music = menu.Back_Music;
        // The 2.9 and 0.2 second runs bracket the load: the scene must still be the menu 2.9
        // seconds after PlayGame and be Investigation by 3.1.
        Host.Run(2.9f);
        Assert.Equal("UNSOLVED_MENU", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Investigation", SceneManager.GetActiveScene().name);
        Assert.True(black.color.a >= 1f);
        Assert.True(music.volume < 0.05f);
    }

    [Fact]
    public void HoleStartSetsTheLensTo60AndSwitchesOnTheCaveMusicAndPauseMenu()
    {
        CinemachineVirtualCamera cam = Add<CinemachineVirtualCamera>("CM vcam");
        // Set to 20 first so the 60 checked later can only come from StartGame.
        cam.m_Lens.FieldOfView = 20f;
        Hole_Start start = Add<Hole_Start>("Start");
        start.CAMERA = cam.gameObject;
        start.INTRO = new GameObject("INTRO");
        start.POUSE_MENU = new GameObject("POUSE_MENU");
        start.CAVE = new GameObject("CAVE");
        start.MUSIC = new GameObject("MUSIC");
        // Switched off first so the asserts show StartGame turning them back on.
        foreach (var go in new[] { start.POUSE_MENU, start.CAVE, start.MUSIC }) go.SetActive(false);
        Host.Frame();

        start.StartGame();
        Assert.Equal(60f, cam.m_Lens.FieldOfView);
        Assert.True(start.POUSE_MENU.activeSelf);
        Assert.True(start.CAVE.activeSelf);
        Assert.True(start.MUSIC.activeSelf);
        Assert.False(start.INTRO.activeSelf);
    }

    [Fact]
    public void TheEndScreenGoesBackToTheMenuAndQuits()
    {
        Load("END");
        END_SCRIPT end = Add<END_SCRIPT>("END_SCRIPT");
        end.Elevator_Black = Black().gameObject;
        end.Elevator_Black.SetActive(false);
        end.Horror_Music = end.gameObject.AddComponent<AudioSource>();
        end.Horror_Music.volume = 0f;
        Host.Run(2.5f);
        Assert.Equal(0.8f, end.Horror_Music.volume, 0.02f);

        end.GoToMainMENU();
        Image black = end.Elevator_Black.GetComponent<Image>();
        Assert.True(black.gameObject.activeSelf);
        Host.Run(2.9f);
        Assert.Equal("END", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("MENU", SceneManager.GetActiveScene().name);
        Assert.True(black.color.a >= 1f);

        // The flag starts false, so only Quit can have set it.
        Assert.False(Host.QuitRequested);
        end.Quit();
        Assert.True(Host.QuitRequested);
    }
}
