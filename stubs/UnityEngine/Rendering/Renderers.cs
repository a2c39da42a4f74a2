// Stand-in for Unity's renderers (sprite, mesh, skinned, line, trail) and sorting groups: keep what the game sets; draw nothing.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = new Material[0];
        /// <summary>
        /// Of Unity's sorting settings only sortingOrder is kept. This renderer has no
        /// sortingLayerName or sortingLayerID.
        /// </summary>
        [SerializeField] private int m_SortingOrder;

        // Set once material/materials made this renderer's own copies of the shared materials.
        [NonSerialized] private bool m_Instanced;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])(m_Materials ?? new Material[0]).Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        /// <summary>This renderer's own copies of its materials.</summary>
        public Material[] materials
        {
            get
            {
                Instance();
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                m_Instanced = true;
            }
        }

        void Instance()
        {
            if (m_Instanced || m_Materials == null)
                return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
            {
                Material shared = m_Materials[i];
                if (shared == null)
                    continue;
                Material copy = new Material(shared);
                copy.name = shared.name + " (Instance)";
                m_Materials[i] = copy;
            }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    /// <summary>
    /// This class has only Renderer's members. Unity's SkinnedMeshRenderer also has sharedMesh,
    /// bones and rootBone, which this stub lacks.
    /// </summary>
    public sealed class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>Keeps the line's points, colours and widths.</summary>
    public sealed class LineRenderer : Renderer
    {
        // Unity's new line: two points one unit apart, white, one unit wide.
        [SerializeField] private Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };
        [SerializeField] private Color m_StartColor = Color.white;
        [SerializeField] private Color m_EndColor = Color.white;
        [SerializeField] private float m_StartWidth = 1f;
        [SerializeField] private float m_EndWidth = 1f;
        [SerializeField] private int m_NumCapVertices;

        Vector3[] Points
        {
            get { return m_Positions ?? (m_Positions = new Vector3[0]); }
        }

        public int positionCount
        {
            get { return Points.Length; }
            set
            {
                Vector3[] p = Points;
                // Existing points are kept; new ones start at the origin.
                Array.Resize(ref p, Math.Max(0, value));
                m_Positions = p;
            }
        }

        [Obsolete("Use positionCount")]
        public void SetVertexCount(int count)
        {
            positionCount = count;
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= Points.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= Points.Length)
            {
                Debug.LogError("LineRenderer.GetPosition index out of bounds!");
                return Vector3.zero;
            }
            return m_Positions[index];
        }

        [Obsolete("Use startColor and endColor")]
        public void SetColors(Color start, Color end)
        {
            m_StartColor = start;
            m_EndColor = end;
        }

        public Color startColor
        {
            get { return m_StartColor; }
            set { m_StartColor = value; }
        }

        public Color endColor
        {
            get { return m_EndColor; }
            set { m_EndColor = value; }
        }

        public float startWidth
        {
            get { return m_StartWidth; }
            set { m_StartWidth = value; }
        }

        public float endWidth
        {
            get { return m_EndWidth; }
            set { m_EndWidth = value; }
        }

        public int numCapVertices
        {
            get { return m_NumCapVertices; }
            set { m_NumCapVertices = Math.Max(0, value); }
        }
    }

    /// <summary>
    /// This class has only Renderer's members. Unity's TrailRenderer also has time, width and
    /// colour settings and Clear, and none of them exist here.
    /// </summary>
    public sealed class TrailRenderer : Renderer
    {
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        [SerializeField] private string m_SortingLayerName = "Default";
        [SerializeField] private int m_SortingOrder;

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value ?? "Default"; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }
}
