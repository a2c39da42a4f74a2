// Stand-in for Unity's particles (ParticleSystem, its renderer, the legacy ParticleEmitter): keeps the play state and emits nothing.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plays on the frame clock: a looping system (Unity's default) plays until stopped, any other
    /// for its duration (5 seconds by default).
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        [SerializeField] private float lengthInSec = 5f;
        [SerializeField] private bool looping = true;

        [NonSerialized] private bool m_Playing;
        [NonSerialized] private bool m_Paused;
        [NonSerialized] private float m_Time;
        [NonSerialized] private float m_Start;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || !gameObject.activeInHierarchy)
                    return false;
                if (!looping && Played() >= lengthInSec)
                    m_Playing = false;
                return m_Playing;
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            if (m_Paused)
            {
                m_Start = Time.time;
                m_Paused = false;
            }
            else if (!isPlaying)
            {
                m_Time = 0f;
                m_Start = Time.time;
            }
            m_Playing = true;
            if (withChildren)
                ForChildren(p => p.Play(false));
        }

        float Played()
        {
            if (!m_Playing)
                return 0f;
            return m_Paused ? m_Time : m_Time + (Time.time - m_Start);
        }

        void ForChildren(Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
                if (p != this)
                    action(p);
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    /// <summary>Legacy particle emitter (removed in Unity 2018.3); only named by the generated xLua code.</summary>
    public class ParticleEmitter : Component
    {
    }
}
