/*
 * Keeps one persistent save manager across scene loads and records the name of the last scene the
 * player entered. Each scene load other than MENU stores that scene name in CurentScene and writes
 * it at once to a binary file under Application.persistentDataPath. Load reads the file back on
 * Awake. Deserialization is routed through SaveDataBinder, which accepts only PlayerData_Storage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveManager : MonoBehaviour
{
    public string CurentScene;
    #region Singleton
    public static SaveManager instance { get; private set; }

    void Awake()
    {
        // Only the first instance becomes the singleton and subscribes to sceneLoaded. Any later
        // copy destroys its own GameObject.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            SceneManager.sceneLoaded += OnSceneLoaded;
        }
        DontDestroyOnLoad(this.gameObject);
        Load();
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Each scene loaded other than the main menu becomes the saved scene.
        if (scene.name != "MENU")
        {
            CurentScene = scene.name;
            Save();
        }
    }

    public void Load()
    {
        // When no save file exists, CurentScene keeps its current value, such as one set in the
        // Inspector.
        if (File.Exists(Application.persistentDataPath + "/DrShtrausInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder is set before Deserialize, so every type in the stream must pass
            // BindToType.
            bf.Binder = new SaveDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/DrShtrausInfo.dat", FileMode.Open);

            PlayerData_Storage data = (PlayerData_Storage)bf.Deserialize(file);

            CurentScene = data.CurentScene;
        }
    }



    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any earlier save, so the file only ever holds the latest scene
        // name.
        FileStream file = File.Create(Application.persistentDataPath + "/DrShtrausInfo.dat");

        PlayerData_Storage data = new PlayerData_Storage();

        data.CurentScene = CurentScene;

        bf.Serialize(file, data);

        file.Close();
    }
    #endregion
}

/// <summary>
/// The class must be marked Serializable for BinaryFormatter to write it. It holds only the scene
/// name.
/// </summary>
[System.Serializable]
class PlayerData_Storage
{
    public string CurentScene;
}

/// <summary>
/// The binder maps exactly one type name, PlayerData_Storage's full name. Any other type name in
/// the stream throws SerializationException, which aborts Load.
/// </summary>
sealed class SaveDataBinder : SerializationBinder
{
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(PlayerData_Storage).FullName)
        {
            return typeof(PlayerData_Storage);
        }
        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}
