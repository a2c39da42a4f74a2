// Stand-in for Unity's animation (Animator, Animation and their infos): keeps parameters and the played state; moves nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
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
    }

    public struct AnimatorClipInfo
    {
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

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is bool b && b;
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
}

namespace UnityEngine.Animations
{
    // The game imports this namespace without using a type from it.
    internal static class NamespacePlaceholder
    {
    }
}
