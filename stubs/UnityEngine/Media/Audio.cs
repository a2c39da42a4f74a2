// Stand-in for Unity's audio (AudioSource, AudioClip): keeps what the game sets and reads and sounds nothing.
using System;

namespace UnityEngine
{
    public enum AudioType
    {
        MPEG = 13,
        WAV = 20
    }

    public partial class AudioClip
    {
        // A blank clip lasts one second: 44100 samples of one channel at 44.1 kHz.
        [SerializeField] private int m_Samples = 44100;
        [SerializeField] private int m_Channels = 1;
        [SerializeField] private int m_Frequency = 44100;
        [NonSerialized] private float[] m_Data;

        /// <summary>Length in seconds.</summary>
        public float length
        {
            get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; }
        }

        /// <summary>Length in samples (per channel).</summary>
        public int samples
        {
            get { return m_Samples; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples <= 0 || channels <= 0 || frequency <= 0)
                throw new ArgumentException("AudioClip.Create: length, channels and frequency must be above 0");
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Channels = channels;
            clip.m_Frequency = frequency;
            return clip;
        }

        /// <summary>Copies sample data from offsetSamples on (interleaved); a clip never written holds silence.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (data == null)
                return false;
            int total = m_Samples * m_Channels;
            int start = Math.Max(0, offsetSamples) * m_Channels;
            for (int i = 0; i < data.Length; i++)
            {
                int at = total > 0 ? (start + i) % total : 0;
                data[i] = m_Data != null ? m_Data[at] : 0f;
            }
            return true;
        }
    }

    /// <summary>
    /// The device's microphone, permission granted: a recording is a clip of the length asked, filled on the
    /// unscaled frame clock (silence, as no sound comes in); GetPosition is the samples recorded so far.
    /// </summary>
    public static class Microphone
    {
        static AudioClip s_Clip;
        static float s_Start;
        static int s_Frequency;
        static bool s_Loop;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            s_Clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            s_Start = Time.realtimeSinceStartup;
            s_Frequency = frequency;
            s_Loop = loop;
            return s_Clip;
        }

        public static void End(string deviceName)
        {
            s_Clip = null;
        }

        public static int GetPosition(string deviceName)
        {
            if (s_Clip == null)
                return 0;
            int recorded = (int)((Time.realtimeSinceStartup - s_Start) * s_Frequency);
            return s_Loop ? recorded % s_Clip.samples : Math.Min(recorded, s_Clip.samples);
        }
    }

    /// <summary>
    /// Plays a clip on the unscaled frame clock (audio ignores Time.timeScale in Unity):
    /// isPlaying holds from Play until the clip's length has passed at the source's pitch,
    /// or for good when it loops.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_audioClip;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool Loop;
        [SerializeField] private bool Mute;

        // Playback state: not serialized, so a clone starts silent.
        [NonSerialized] private bool m_Playing;
        [NonSerialized] private bool m_Paused;
        [NonSerialized] private double m_StartClock;
        [NonSerialized] private double m_StartPosition;
        [NonSerialized] private double m_OneShotLeft;
        [NonSerialized] private double m_OneShotClock;

        static double Now
        {
            get { return Time.unscaledTime; }
        }

        /// <summary>Giving another clip stops the one playing, as in Unity.</summary>
        public AudioClip clip
        {
            get { return m_audioClip; }
            set
            {
                if (ReferenceEquals(m_audioClip, value))
                    return;
                m_audioClip = value;
                m_Playing = false;
                m_StartPosition = 0;
            }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set
            {
                // Rebase the clocks so the part already played keeps the old pitch.
                double pos = Position();
                double left = OneShotLeft();
                m_Pitch = Mathf.Clamp(value, -3f, 3f);
                m_StartPosition = pos;
                m_StartClock = Now;
                m_OneShotLeft = left;
                m_OneShotClock = Now;
            }
        }

        public bool loop
        {
            get { return Loop; }
            set { Loop = value; }
        }

        public bool mute
        {
            get { return Mute; }
            set { Mute = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled || m_Paused)
                    return false;
                if (m_Playing && !Loop && (m_audioClip == null || Position() >= m_audioClip.length))
                {
                    m_Playing = false;
                    m_StartPosition = 0;
                }
                return m_Playing || OneShotLeft() > 0;
            }
        }

        /// <summary>Starts the clip: a paused one resumes, a playing one starts over, a stopped one starts at time.</summary>
        public void Play()
        {
            if (m_Paused)
            {
                bool resume = m_Playing;
                UnPause();
                if (resume)
                    return;
            }
            double start = m_Playing ? 0 : m_StartPosition;
            m_Playing = m_audioClip != null && isActiveAndEnabled;
            m_StartPosition = m_Playing ? start : 0;
            m_StartClock = Now;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
                return;
            double left = Math.Max(OneShotLeft(), clip.length);
            m_OneShotLeft = left;
            m_OneShotClock = Now;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_StartPosition = 0;
            m_OneShotLeft = 0;
        }

        public void Pause()
        {
            if (m_Paused)
                return;
            m_StartPosition = Position();
            m_OneShotLeft = OneShotLeft();
            m_Paused = true;
        }

        public void UnPause()
        {
            if (!m_Paused)
                return;
            m_Paused = false;
            m_StartClock = Now;
            m_OneShotClock = Now;
        }

        double Rate
        {
            get { return Math.Abs(m_Pitch); }
        }

        double Position()
        {
            if (!m_Playing || m_Paused)
                return m_StartPosition;
            return m_StartPosition + (Now - m_StartClock) * Rate;
        }

        double OneShotLeft()
        {
            if (m_Paused)
                return m_OneShotLeft;
            return Math.Max(0, m_OneShotLeft - (Now - m_OneShotClock) * Rate);
        }

        // Unity plays a playOnAwake source when it is enabled; disabling it stops it.
        void OnEnable()
        {
            if (m_PlayOnAwake && m_audioClip != null)
                Play();
        }

        void OnDisable()
        {
            Stop();
        }
    }
}

namespace UnityEngine.Audio
{
    // The game imports this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}
