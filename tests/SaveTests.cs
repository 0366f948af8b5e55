/*
 * Checks that SaveManager and MainMenu keep the scene reached across a simulated restart. NewStart
 * empties the host but keeps the save folder, then loads MENU and builds the menu again. The tests
 * load scenes through World.Load and check the scene name that a later start reads back. The last
 * test writes a save file holding a different serializable type with BinaryFormatter and checks
 * that loading it throws.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests : World
{
    [Serializable]
    class OtherData { public string CurentScene = "Basement"; }

    /// <summary>A new start: an empty world, the same save folder, the main menu built again.</summary>
    static MainMenu NewStart()
    {
        Host.Reset();
        Load("MENU");
        MainMenu menu = MenuScene.Build(out _);
        Host.Frame();
        return menu;
    }

    [Fact]
    public void TheSceneReachedIsSavedAndANewStartResumesIt()
    {
        Load("MENU");
        MainMenu menu = MenuScene.Build(out _);
        Host.Run(0.5f);
        menu.PlayGame();
        Host.Run(3.1f);
        // PlayGame reaches Intro within 3.1 s. Loading Library afterwards is what must be saved.
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Load("Library");

        menu = NewStart();
        Assert.Equal("Library", menu.currentScene);
        menu.ResumeGame();
        // Resume stays on MENU at 2.9 s and has loaded the saved scene by 3.1 s.
        Host.Run(2.9f);
        Assert.Equal("MENU", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Library", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackAtTheMenuTheDuplicateGoesAndTheFirstKeepsTheLastScene()
    {
        Load("MENU");
        MenuScene.Build(out _);
        Host.Frame();
        SaveManager first = SaveManager.instance;
        Load("END");
        Assert.Equal("END", first.CurentScene);
        Load("MENU");
        Assert.True(first != null);

        MainMenu menu = MenuScene.Build(out _);
        // The second build adds a second SaveManager. One frame later it has been destroyed and
        // the first one is still the instance, holding "END".
        SaveManager duplicate = UnityEngine.Object.FindObjectsOfType<SaveManager>()[1];
        Host.Frame();
        Assert.True(duplicate == null);
        Assert.Same(first, SaveManager.instance);
        Assert.Equal("END", menu.currentScene);
        Assert.Equal("END", NewStart().currentScene);
    }

    [Fact]
    public void ASaveOfAnotherTypeIsRefusedAndTheNextSceneReplacesIt()
    {
        using (FileStream file = File.Create(Path.Combine(SaveFolder, "DrShtrausInfo.dat")))
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(file, new OtherData());
#pragma warning restore SYSLIB0011
        SaveManager save = Add<SaveManager>("SaveManager");
        save.CurentScene = "";
        Assert.Throws<SerializationException>(() => save.Load());
        // The failed Load leaves CurentScene as it was set. A scene loaded afterwards then
        // replaces the bad save.
        Assert.Equal("", save.CurentScene);

        Host.Frame();
        Load("Library");
        Assert.Equal("Library", NewStart().currentScene);
    }
}
