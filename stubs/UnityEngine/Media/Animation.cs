// Stand-in for Unity's animation (Animator, Animation and their infos): keeps parameters and the played state; moves nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public sealed class AnimationClip : Object
    {
        // A blank clip lasts one second.
        [SerializeField] private float m_Length = 1f;
        [SerializeField] private bool m_Legacy;

        public float length
        {
            get { return m_Length; }
        }

        public bool legacy
        {
            get { return m_Legacy; }
            set { m_Legacy = value; }
        }
    }

    /// <summary>The state a layer plays: the name last given to Animator.Play, timed on the frame clock.</summary>
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;

        /// <summary>True for the state's name, or its path "Layer.State".</summary>
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(m_Name) || name == null)
                return false;
            return name == m_Name || name.EndsWith("." + m_Name, StringComparison.Ordinal);
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }

        public float length
        {
            get { return m_Length; }
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;

        public AnimationClip clip
        {
            get { return m_Clip; }
        }

        public float weight
        {
            get { return m_Weight; }
        }
    }

    /// <summary>
    /// Keeps the parameters the game sets (bools, triggers, ints, floats) and the state it plays.
    /// There is no state machine: parameters change no state, and a played state lasts one second.
    /// </summary>
    public class Animator : Behaviour
    {
        const float StateLength = 1f;

        [SerializeField] private RuntimeAnimatorController m_Controller;

        [NonSerialized] private Dictionary<string, object> m_Params;
        [NonSerialized] private string m_State = "";
        [NonSerialized] private float m_StateStart;
        [NonSerialized] private float m_StateOffset;
        [NonSerialized] private float m_Speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                // A new controller starts over from its default state, with fresh parameters.
                m_Params = null;
                m_State = "";
                m_StateStart = Time.time;
                m_StateOffset = 0f;
            }
        }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                m_StateOffset = NormalizedTime();
                m_StateStart = Time.time;
                m_Speed = value;
            }
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            bool same = stateName == m_State;
            m_State = stateName ?? "";
            // Without a time, playing the current state again leaves it where it is.
            if (float.IsNegativeInfinity(normalizedTime))
            {
                if (same)
                    return;
                normalizedTime = 0f;
            }
            m_StateOffset = normalizedTime;
            m_StateStart = Time.time;
        }

        Dictionary<string, object> m_Parameters
        {
            get
            {
                if (m_Params == null)
                    m_Params = new Dictionary<string, object>();
                return m_Params;
            }
        }

        public void SetTrigger(string name)
        {
            m_Parameters[name] = true;
        }

        public void ResetTrigger(string name)
        {
            m_Parameters[name] = false;
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is bool b && b;
        }

        public void SetInteger(string name, int value)
        {
            m_Parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is int i ? i : 0;
        }

        public void SetFloat(string name, float value)
        {
            m_Parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is float f ? f : 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo
            {
                m_Name = m_State,
                m_NormalizedTime = NormalizedTime(),
                m_Length = StateLength
            };
        }

        float NormalizedTime()
        {
            float played = enabled ? (Time.time - m_StateStart) * m_Speed : 0f;
            return m_StateOffset + played / StateLength;
        }
    }

    /// <summary>Legacy animation: plays its clip for the clip's length on the frame clock.</summary>
    public sealed class Animation : Behaviour
    {
        [SerializeField] private AnimationClip m_Animation;
        [SerializeField] private bool m_PlayAutomatically = true;

        [NonSerialized] private AnimationClip m_Playing;
        [NonSerialized] private float m_Until;

        public AnimationClip clip
        {
            get { return m_Animation; }
            set { m_Animation = value; }
        }

        public bool playAutomatically
        {
            get { return m_PlayAutomatically; }
            set { m_PlayAutomatically = value; }
        }

        public bool isPlaying
        {
            get { return m_Playing != null && isActiveAndEnabled && Time.time < m_Until; }
        }

        public bool Play()
        {
            if (m_Animation == null)
                return false;
            m_Playing = m_Animation;
            m_Until = Time.time + m_Animation.length;
            return true;
        }

        public void Stop()
        {
            m_Playing = null;
        }
    }
}

namespace UnityEngine.Animations
{
    // The game imports this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}
