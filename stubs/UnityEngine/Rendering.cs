// Stand-in for the engine's rendering, kept as data with no drawing: renderers and materials,
// the camera, particle systems with their modules, curves, rectangles and the quality level.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds render state as values with no drawing: renderers copy their material when cloned, and
    /// the particle modules are structs that write straight into their ParticleSystem's fields.
    /// </summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }
        public Material(Material source)
        {
            floats = new Dictionary<string, float>(source.floats);
            color = source.color;
        }

        public Color color { get; set; } = Color.white;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material { get; set; } = new Material();

        internal override void Cloned() => material = new Material(material);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>The first camera tagged "MainCamera".</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>Orthographic projection onto a screen of Screen.width by Screen.height pixels.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Uses only the offset from the camera's position and ignores its rotation and
            // projection mode, unlike Unity, which applies the camera's full view and projection.
            Vector3 d = position - transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((d.x / (orthographicSize * aspect) + 1f) * 0.5f * Screen.width,
                (d.y / orthographicSize + 1f) * 0.5f * Screen.height, d.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, unlike Unity, which reports the actual screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public float xMin => x;
        public float yMin => y;
        public float xMax => x + width;
        public float yMax => y + height;
    }

    public class AnimationCurve
    {
        readonly List<(float time, float value)> keys = new List<(float, float)>();

        /// <summary>Adds a key in time order; a key already at that time is kept and -1 returned.</summary>
        public int AddKey(float time, float value)
        {
            if (keys.Any(k => k.time == time)) return -1;
            int i = keys.FindIndex(k => k.time > time);
            if (i < 0) i = keys.Count;
            keys.Insert(i, (time, value));
            return i;
        }

        /// <summary>The value at that time, straight between keys and held beyond the ends.</summary>
        public float Evaluate(float time)
        {
            if (keys.Count == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Count; i++)
                if (time <= keys[i].time)
                {
                    var (a, b) = (keys[i - 1], keys[i]);
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            return keys[keys.Count - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        float startSpeed = 5f;
        bool forceEnabled;
        MinMaxCurve forceX;
        bool playing = true;

        public bool isPlaying => playing;
        /// <summary>How many particles Emit has made since the last Clear.</summary>
        public int particleCount { get; private set; }
        public float gravityModifier { get; set; }

        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void Emit(int count) => particleCount += count;
        public void Clear() => particleCount = 0;

        public MainModule main => new MainModule(this);
        public ForceOverLifetimeModule forceOverLifetime => new ForceOverLifetimeModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            /// <summary>
            /// Setting keeps only the curve's value at time 0, so a curve becomes a constant,
            /// unlike Unity, which keeps the whole MinMaxCurve.
            /// </summary>
            public MinMaxCurve startSpeed { get => system.startSpeed; set => system.startSpeed = value.Evaluate(0f); }
        }

        public struct ForceOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal ForceOverLifetimeModule(ParticleSystem system) { this.system = system; }
            public bool enabled { set => system.forceEnabled = value; }
            public MinMaxCurve x { get => system.forceX; set => system.forceX = value; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            internal float curveMultiplier;
            internal AnimationCurve curve;

            public MinMaxCurve(float constant) { this.constant = constant; curveMultiplier = 0; curve = null; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) { constant = 0; curveMultiplier = multiplier; this.curve = curve; }

            /// <summary>The value at a point of the particle's life, from 0 to 1.</summary>
            public float Evaluate(float time) => curve == null ? constant : curveMultiplier * curve.Evaluate(time);
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }
}
