/*
 * PlayGame fades the black image in and the menu music out from its 0.8 level, then switches to
 * Intro between 2.9 and 3.1 s after the call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : World
{
    [Fact]
    public void PlayFadesToBlackAndTheMusicOutThenLoadsIntro()
    {
        Load("MENU");
        MainMenu menu = MenuScene.Build(out _);
        Host.Run(2.5f);
        Assert.Equal(0.8f, menu.Horror_Music.volume, 0.02f);

        Image black = menu.Elevator_Black.GetComponent<Image>();
        menu.PlayGame();
        Host.Run(2.9f);
        Assert.Equal("MENU", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);

        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Assert.True(black.color.a >= 1f);
        Assert.Equal(0f, menu.Horror_Music.volume);
    }
}
