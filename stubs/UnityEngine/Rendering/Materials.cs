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

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        ImmutableDictionary<string, object> Props
        {
            get { return m_Properties ?? ImmutableDictionary<string, object>.Empty; }
        }

        T Get<T>(string name, T fallback)
        {
            object v;
            return name != null && Props.TryGetValue(name, out v) && v is T t ? t : fallback;
        }

        void Set(string name, object value)
        {
            m_Properties = Props.SetItem(name, value);
        }

        public void SetFloat(string name, float value)
        {
            Set(name, value);
        }

        public float GetFloat(string name)
        {
            return Get(name, 0f);
        }

        public void SetColor(string name, Color value)
        {
            Set(name, value);
        }

        /// <summary>A colour never set reads white, as a shader's default colour does.</summary>
        public Color GetColor(string name)
        {
            return Get(name, Color.white);
        }

        public void SetVector(string name, Vector4 value)
        {
            Set(name, value);
        }

        public Vector4 GetVector(string name)
        {
            return Get(name, Vector4.zero);
        }

        public void SetTexture(string name, Texture value)
        {
            Set(name, value);
        }

        public Texture GetTexture(string name)
        {
            Texture t = Get<Texture>(name, null);
            return t != null ? t : null;
        }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public Mesh mesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }
}
