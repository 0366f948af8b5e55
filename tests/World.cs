// Test helpers: each test starts from an empty world with a save folder of its own, and builds the
// objects of its scene as the scene would hold them.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected readonly string SaveFolder = Directory.CreateTempSubdirectory("game-tests").FullName;

    protected World()
    {
        Host.Reset();
        Application.persistentDataPath = SaveFolder;
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(SaveFolder, true);
    }

    /// <summary>Makes that scene the active one, with nothing in it yet but what was kept.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// A new object holding the component, its fields as a saved scene gives them before the
    /// inspector values: strings empty, arrays empty, serializable classes made.
    /// </summary>
    protected static T Add<T>(string name) where T : Component => Add<T>(new GameObject(name));

    protected static T Add<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (f.FieldType.IsDefined(typeof(SerializableAttribute)) && !f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
                f.SetValue(c, Activator.CreateInstance(f.FieldType));
        }
        return c;
    }

    /// <summary>A clip of that many seconds.</summary>
    protected static AudioClip Clip(float seconds) => AudioClip.Create("clip", (int)(44100 * seconds), 1, 44100, false);

    /// <summary>Reads a private field of a script.</summary>
    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
}
