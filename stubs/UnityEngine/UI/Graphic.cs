// Stand-in for Unity's UI graphics (uGUI): Graphic, MaskableGraphic, VertexHelper and the mesh effects; meshes are rebuilt at the end of a frame in which they changed.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;

namespace UnityEngine.UI
{
    /// <summary>Lookups that never add a component, even under a placeholder.</summary>
    internal static class UIUtil
    {
        internal static T Find<T>(GameObject go) where T : class
        {
            if (go == null)
                return null;
            T[] all = go.GetComponents<T>();
            return all.Length > 0 ? all[0] : null;
        }

        internal static T FindInParents<T>(GameObject go) where T : class
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                T c = Find<T>(t.gameObject);
                if (c != null)
                    return c;
            }
            return null;
        }

        // Whether the CanvasGroups above the object let it be interacted with (or raycast, for blocks).
        internal static bool GroupsAllow(GameObject go, bool raycasts)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled)
                        continue;
                    if (raycasts ? !g.blocksRaycasts : !g.interactable)
                        return false;
                    if (g.ignoreParentGroups)
                        stop = true;
                }
                if (stop)
                    break;
            }
            return true;
        }
    }

    public abstract class Graphic : UIBehaviour
    {
        static readonly List<Graphic> s_Dirty = new List<Graphic>();
        static Material s_DefaultUI;

        [SerializeField] private Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        [NonSerialized] private bool m_VertsDirty;
        [NonSerialized] private int m_VertexCount;

        static Graphic()
        {
            Loop.FrameEnd += RebuildDirty;
            Loop.Resetting += () => s_Dirty.Clear();
        }

        protected Graphic()
        {
            useLegacyMeshGeneration = true;
        }

        protected bool useLegacyMeshGeneration { get; set; }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value)
                    return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                {
                    s_DefaultUI = Assets.Blank(typeof(Material), "Default UI Material") as Material;
                }
                return s_DefaultUI;
            }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value)
                    return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public RectTransform rectTransform
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                return rt != null ? rt : gameObject.AddComponent<RectTransform>();
            }
        }

        public Canvas canvas
        {
            // This returns the nearest Canvas even if it is disabled. Unity's Graphic.canvas takes
            // the first one that is active and enabled.
            get { return UIUtil.FindInParents<Canvas>(gameObject); }
        }

        /// <summary>Vertices made by the last rebuild (after the mesh effects).</summary>
        internal int vertexCount
        {
            get { return m_VertexCount; }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// This is empty here. Unity's Graphic marks its layout for a rebuild.
        /// </summary>
        public virtual void SetLayoutDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
            if (m_VertsDirty)
                return;
            m_VertsDirty = true;
            s_Dirty.Add(this);
        }

        /// <summary>
        /// This is empty here. Unity's Graphic queues a material update with the canvas and calls
        /// its dirty-material callbacks.
        /// </summary>
        public virtual void SetMaterialDirty()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        /// <summary>The rectangle's quad in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>Whether a point on the screen hits this graphic, as far as the raycast filters above it allow.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
                return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && !b.enabled)
                        continue;
                    if (c is CanvasGroup g && g.ignoreParentGroups)
                        stop = true;
                    ICanvasRaycastFilter filter = c as ICanvasRaycastFilter;
                    if (filter == null)
                        continue;
                    bool valid;
                    // A filter that throws is logged and counts as a miss here. In Unity the
                    // exception passes out of Graphic.Raycast.
                    try
                    {
                        valid = filter.IsRaycastLocationValid(sp, eventCamera);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        valid = false;
                    }
                    if (!valid)
                        return false;
                }
                if (stop)
                    break;
            }
            return true;
        }

        void Rebuild()
        {
            m_VertsDirty = false;
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (BaseMeshEffect effect in gameObject.GetComponents<BaseMeshEffect>())
                if (effect.enabled)
                    effect.ModifyMesh(vh);
            // Only the vertex count is kept. Unlike Unity, no mesh is handed to a CanvasRenderer.
            m_VertexCount = vh.currentVertCount;
        }

        // Rebuilds the meshes of the graphics changed this frame, as the canvas does before drawing.
        static void RebuildDirty()
        {
            if (s_Dirty.Count == 0)
                return;
            Graphic[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (g == null || !g.m_VertsDirty)
                    continue;
                if (!g.isActiveAndEnabled)
                {
                    g.m_VertsDirty = false;
                    continue;
                }
                try
                {
                    g.Rebuild();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    /// <summary>
    /// This class is empty. Unity's MaskableGraphic adds maskable, masking and culling members that
    /// this stub lacks.
    /// </summary>
    public abstract class MaskableGraphic : Graphic
    {
        protected MaskableGraphic()
        {
        }
    }

    /// <summary>Vertices and triangles of a UI mesh while it is built.</summary>
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public VertexHelper()
        {
        }

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void Dispose()
        {
            Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        /// <summary>Adds the vertices of a triangle list, three a triangle.</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null)
                return;
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            for (int i = 0; i + 2 < verts.Count; i += 3)
                AddTriangle(start + i, start + i + 1, start + i + 2);
        }

        /// <summary>The mesh as a triangle list: three vertices a triangle, six a quad.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null)
                return;
            stream.Clear();
            foreach (int i in m_Indices)
                stream.Add(m_Verts[i]);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected BaseMeshEffect()
        {
        }

        protected Graphic graphic
        {
            get { return UIUtil.Find<Graphic>(gameObject); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Graphic g = graphic;
            if (g != null)
                g.SetVerticesDirty();
        }

        protected override void OnDisable()
        {
            Graphic g = graphic;
            if (g != null)
                g.SetVerticesDirty();
            base.OnDisable();
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Draws the mesh again under itself, offset by effectDistance, in effectColor.</summary>
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] private bool m_UseGraphicAlpha = true;

        protected Shadow()
        {
        }

        public Color effectColor
        {
            get { return m_EffectColor; }
            set
            {
                m_EffectColor = value;
                Graphic g = graphic;
                if (g != null)
                    g.SetVerticesDirty();
            }
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set
            {
                // The distance is stored as given. Unity's Shadow clamps each axis to ±600.
                m_EffectDistance = value;
                Graphic g = graphic;
                if (g != null)
                    g.SetVerticesDirty();
            }
        }

        // Copies of the vertices, offset and recoloured, placed before the originals.
        internal void AddCopy(List<UIVertex> verts, int count, float x, float y)
        {
            for (int i = 0; i < count; i++)
            {
                UIVertex v = verts[i];
                v.position = v.position + new Vector3(x, y, 0f);
                Color32 c = m_EffectColor;
                if (m_UseGraphicAlpha)
                    c.a = (byte)(c.a * verts[i].color.a / 255);
                v.color = c;
                verts.Add(v);
            }
        }

        internal void Finish(VertexHelper vh, List<UIVertex> verts, int count)
        {
            // The copies are drawn first, so they go to the front; the originals follow.
            List<UIVertex> ordered = verts.GetRange(count, verts.Count - count);
            ordered.AddRange(verts.GetRange(0, count));
            vh.Clear();
            vh.AddUIVertexTriangleStream(ordered);
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            int count = verts.Count;
            AddCopy(verts, count, m_EffectDistance.x, m_EffectDistance.y);
            Finish(vh, verts, count);
        }
    }

    /// <summary>A shadow on all four diagonals.</summary>
    public class Outline : Shadow
    {
        protected Outline()
        {
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            int count = verts.Count;
            Vector2 d = effectDistance;
            AddCopy(verts, count, d.x, d.y);
            AddCopy(verts, count, d.x, -d.y);
            AddCopy(verts, count, -d.x, d.y);
            AddCopy(verts, count, -d.x, -d.y);
            Finish(vh, verts, count);
        }
    }
}
