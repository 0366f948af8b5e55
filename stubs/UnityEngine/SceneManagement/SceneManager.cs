// Stand-in for the engine's scene loading (UnityEngine.SceneManagement). There are no scene files:
// a load takes effect at the end of the frame, destroys what DontDestroyOnLoad does not keep, makes
// the name active and fires sceneLoaded, where the host builds the scene's objects.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => Engine.activeScene;

        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);

        internal static void OnLoaded(Scene scene, LoadSceneMode mode)
        {
            try { sceneLoaded?.Invoke(scene, mode); }
            catch (System.Exception e) { Debug.LogException(e); }
        }
        internal static void ResetEvents() => sceneLoaded = null;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
