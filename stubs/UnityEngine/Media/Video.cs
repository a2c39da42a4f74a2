// Stand-in for Unity's video playback (VideoPlayer, VideoClip): plays for the clip's length on the frame clock and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.Video
{
    public enum VideoSource
    {
        VideoClip
    }

    public sealed class VideoClip : Object
    {
        // A blank clip lasts one second, like a blank audio clip.
        [SerializeField] private double m_Length = 1.0;

        internal VideoClip()
        {
        }

        internal VideoClip(double length)
        {
            m_Length = length;
        }

        /// <summary>Length in seconds.</summary>
        public double length
        {
            get { return m_Length; }
        }
    }

    /// <summary>
    /// Plays its clip on the unscaled frame clock: isPlaying holds until the clip's length has
    /// passed, then loopPointReached is raised and the player stops (or starts over when looping).
    /// A url source has no known length and plays until stopped.
    /// </summary>
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        [SerializeField] private VideoClip m_VideoClip;
        [SerializeField] private string m_Url = "";
        [SerializeField] private VideoSource m_DataSource;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private bool m_Looping;

        [NonSerialized] private bool m_Playing;
        [NonSerialized] private bool m_Paused;
        [NonSerialized] private double m_Time;

        static readonly List<VideoPlayer> s_Running = new List<VideoPlayer>();
        static bool s_Hooked;

        public event EventHandler loopPointReached;

        public VideoClip clip
        {
            get { return m_VideoClip; }
            set
            {
                m_VideoClip = value;
                m_DataSource = VideoSource.VideoClip;
                Rewind();
            }
        }

        public bool isPlaying
        {
            get { return m_Playing && !m_Paused && isActiveAndEnabled; }
        }

        /// <summary>Length of the clip in seconds; 0 for a url or without a clip.</summary>
        public double length
        {
            get { return m_DataSource == VideoSource.VideoClip && m_VideoClip != null ? m_VideoClip.length : 0; }
        }

        bool HasSource
        {
            get { return m_DataSource == VideoSource.VideoClip ? m_VideoClip != null : !string.IsNullOrEmpty(m_Url); }
        }

        public void Play()
        {
            if (!HasSource || !isActiveAndEnabled)
                return;
            m_Playing = true;
            m_Paused = false;
            Hook();
            if (!s_Running.Contains(this))
                s_Running.Add(this);
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Time = 0;
            s_Running.Remove(this);
        }

        void Rewind()
        {
            m_Time = 0;
        }

        static void Hook()
        {
            if (s_Hooked)
                return;
            s_Hooked = true;
            Loop.FrameEnd += Advance;
            Loop.Resetting += () => s_Running.Clear();
        }

        static void Advance()
        {
            foreach (VideoPlayer v in s_Running.ToArray())
            {
                if (v.m_Destroyed)
                {
                    s_Running.Remove(v);
                    continue;
                }
                if (!v.isPlaying)
                    continue;
                v.m_Time += Time.unscaledDeltaTime;
                double len = v.length;
                if (len <= 0 || v.m_Time < len)
                    continue;
                if (v.m_Looping)
                    v.m_Time %= len;
                else
                {
                    v.m_Playing = false;
                    v.m_Time = 0;
                    s_Running.Remove(v);
                }
                if (v.loopPointReached != null)
                {
                    try
                    {
                        v.loopPointReached(v);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        // Unity starts a playOnAwake player when it is enabled; disabling stops it.
        void OnEnable()
        {
            if (m_PlayOnAwake)
                Play();
        }

        void OnDisable()
        {
            Stop();
        }
    }
}
