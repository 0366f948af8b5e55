// Stand-in for the engine's clock (UnityEngine.Time): frame and fixed steps, scaled and unscaled.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The scaled frame time; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime => Engine.inFixed ? Engine.fixedDeltaTime : Engine.deltaTime;
        public static float time => (float)Engine.time;
        public static float fixedTime => (float)Engine.fixedTime;
        public static float fixedDeltaTime => Engine.fixedDeltaTime;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }
}
