// The game's start. The engine's part and no more: it builds the main menu scene ("MENU") from the
// game's own scripts on the engine stand-in, runs frames, presses the menu button named on the
// command line (Play, Resume or Quit) as the UI would, runs until the scene changes or the game
// quits, and prints the scene it ended in. The engine's log goes to standard output as it runs.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        string button = args.Length > 0 ? args[0] : "Play";
        if (button != "Play" && button != "Resume" && button != "Quit")
        {
            Console.WriteLine("Buttons: Play, Resume, Quit");
            return 2;
        }
        MainMenu menu = null;
        MenuSound sound = null;
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "MENU") menu = MenuScene.Build(out sound); };
        SceneManager.LoadScene("MENU");
        Host.Frame();
        Host.Run(2.5f);
        Console.WriteLine($"Menu shown, music at {menu.Horror_Music.volume:F2}; pressing {button}");
        switch (button)
        {
            case "Play": menu.PlayGame(); break;
            case "Resume": menu.ResumeGame(); break;
            case "Quit": menu.Quit(); break;
        }
        Image black = menu.Elevator_Black.GetComponent<Image>();
        AudioSource music = menu.Horror_Music;
        for (int frame = 0; frame < 600 && SceneManager.GetActiveScene().name == "MENU" && !Host.QuitRequested; frame++)
            Host.Frame();

        Console.WriteLine($"Screen alpha {black.color.a:F2}, music at {music.volume:F2}");
        Console.WriteLine(Host.QuitRequested ? "The game quit." : $"Scene: {SceneManager.GetActiveScene().name}");
        return 0;
    }
}

/// <summary>The objects of the main menu scene, as the scene holds them.</summary>
public static class MenuScene
{
    public static MainMenu Build(out MenuSound sound)
    {
        new GameObject("SaveManager").AddComponent<SaveManager>().CurentScene = "";

        var black = new GameObject("Elevator_Black");
        black.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        black.SetActive(false);

        var menuObject = new GameObject("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.Elevator_Black = black;
        menu.Horror_Music = menuObject.AddComponent<AudioSource>();
        menu.Horror_Music.loop = true;
        menu.Horror_Music.volume = 0f;
        menu.Horror_Music.Play();
        menu.Start_Sound = menuObject.AddComponent<AudioSource>();
        menu.Start_Sound.clip = AudioClip.Create("Start", 44100, 1, 44100, false);

        var ambience = new GameObject("MENU_MUSIC");
        var menuMusic = ambience.AddComponent<MainMenu_MUSIC>();
        menuMusic.Horror_Music = ambience.AddComponent<AudioSource>();
        menuMusic.Horror_Music.loop = true;
        menuMusic.Horror_Music.volume = 0f;
        menuMusic.Horror_Music.Play();

        var buttons = new GameObject("Buttons");
        sound = buttons.AddComponent<MenuSound>();
        sound.Elevator_Black = black;
        sound.ButtonSound = buttons.AddComponent<AudioSource>();
        sound.Horror_Music = menuMusic.Horror_Music;
        sound.ClickSound = AudioClip.Create("Click", 22050, 1, 44100, false);
        sound.HoverSound = AudioClip.Create("Hover", 11025, 1, 44100, false);
        return menu;
    }
}
