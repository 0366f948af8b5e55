// Stand-in for the engine's audio (UnityEngine.AudioSource, AudioClip): no sound is made; a source
// plays for its clip's length (for ever when looping or with no clip), volume kept within 0 and 1.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        double startedAt;
        float playLength;
        bool playing, paused;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }

        public bool isPlaying => playing && !paused && (playLength <= 0 || Engine.unscaledTime - startedAt < playLength);

        public void Play() => Start(loop || clip == null ? 0 : clip.length / System.Math.Abs(pitch));
        public void PlayOneShot(AudioClip oneShot) => Start(oneShot == null ? 0 : oneShot.length / System.Math.Abs(pitch));
        public void PlayOneShot(AudioClip oneShot, float volumeScale) => PlayOneShot(oneShot);
        public void Stop() => playing = paused = false;
        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        void Start(float length)
        {
            playing = true;
            paused = false;
            startedAt = Engine.unscaledTime;
            playLength = length;
        }
    }
}
