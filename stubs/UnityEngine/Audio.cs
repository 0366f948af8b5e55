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
        bool playing;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }

        public bool isPlaying => playing && (playLength <= 0 || Engine.unscaledTime - startedAt < playLength);

        public void Play() => Start(loop || clip == null ? 0 : clip.length);
        public void PlayOneShot(AudioClip oneShot) => Start(oneShot == null ? 0 : oneShot.length);
        public void Stop() => playing = false;

        void Start(float length)
        {
            playing = true;
            startedAt = Engine.unscaledTime;
            playLength = length;
        }
    }
}
