// Stand-in for Unity's materials, shaders and meshes: keeps the properties the game sets; nothing is drawn.
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UnityEngine
{
    /// <summary>A shader by name: every name is found and supported, since nothing is compiled.</summary>
    public partial class Shader
    {
        static readonly Dictionary<string, Shader> s_Found = new Dictionary<string, Shader>();

        internal Shader()
        {
        }

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            Shader s;
            if (!s_Found.TryGetValue(name, out s) || s == null)
            {
                s = new Shader();
                s.name = name;
                s_Found[name] = s;
            }
            return s;
        }

        public bool isSupported
        {
            get { return true; }
        }
    }

    /// <summary>A shader and its named properties (floats, colours, textures).</summary>
    public partial class Material
    {
        [SerializeField] private Shader m_Shader;
        // Immutable, so that a memberwise copy (Instantiate) never shares changes with its original.
        [System.NonSerialized] private ImmutableDictionary<string, object> m_Properties = ImmutableDictionary<string, object>.Empty;

        // A blank material (for missing assets and defaults) uses Unity's standard shader.
        internal Material()
        {
            m_Shader = Shader.Find("Standard");
        }

        public Material(Shader shader)
        {
            m_Shader = shader;
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_Properties = source.m_Properties;
            name = source.name;
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        ImmutableDictionary<string, object> Props
        {
            get { return m_Properties ?? ImmutableDictionary<string, object>.Empty; }
        }

        void Set(string name, object value)
        {
            m_Properties = Props.SetItem(name, value);
        }

        public void SetFloat(string name, float value)
        {
            Set(name, value);
        }

        public void SetVector(string name, Vector4 value)
        {
            Set(name, value);
        }
    }

    public sealed class MeshFilter : Component
    {
    }
}
