// Stand-in for the engine's application (UnityEngine.Application): Quit ends the host's run and
// persistentDataPath is a real folder that the host may point elsewhere.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;

        public static void Quit() => Engine.quit = true;

        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "Game");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }
    }
}
