// Stand-in for Unity's uGUI Text, Image and RawImage: the state the game sets and reads, and simple meshes for the mesh effects.
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] protected string m_Text = "";

        protected Text()
        {
            useLegacyMeshGeneration = false;
        }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (value == null)
                    value = "";
                if (m_Text == value)
                    return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                if (m_FontSize == value)
                    return;
                m_FontSize = value;
                SetVerticesDirty();
            }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set
            {
                if (m_FontStyle == value)
                    return;
                m_FontStyle = value;
                SetVerticesDirty();
            }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set
            {
                if (m_Alignment == value)
                    return;
                m_Alignment = value;
                SetVerticesDirty();
            }
        }

        /// <summary>One quad (six stream vertices) per character, lines laid out by the alignment in a fixed-width font.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Unlike Unity, which lays out glyphs from its font through a text generator, this
            // stub gives every character a cell fontSize/2 wide and fontSize tall and ignores
            // fontStyle: for fontSize 20, "ab" spans 20 units and the line is 20 tall.
            vh.Clear();
            Rect r = rectTransform.rect;
            Color32 c = color;
            float w = m_FontSize * 0.5f;
            float h = m_FontSize;
            int anchor = (int)m_Alignment;
            float column = (anchor % 3) * 0.5f;
            string[] lines = (m_Text ?? "").Split('\n');
            float top;
            if (anchor < 3)
                top = r.yMax;
            else if (anchor < 6)
                top = r.center.y + lines.Length * h * 0.5f;
            else
                top = r.yMin + lines.Length * h;
            for (int l = 0; l < lines.Length; l++)
            {
                string line = lines[l];
                float x0 = Mathf.Lerp(r.xMin, r.xMax - line.Length * w, column);
                float y1 = top - l * h;
                float y0 = y1 - m_FontSize;
                for (int i = 0; i < line.Length; i++)
                {
                    int start = vh.currentVertCount;
                    float x = x0 + i * w;
                    vh.AddVert(new Vector3(x, y0), c, new Vector2(0f, 0f));
                    vh.AddVert(new Vector3(x, y1), c, new Vector2(0f, 1f));
                    vh.AddVert(new Vector3(x + w, y1), c, new Vector2(1f, 1f));
                    vh.AddVert(new Vector3(x + w, y0), c, new Vector2(1f, 0f));
                    vh.AddTriangle(start, start + 1, start + 2);
                    vh.AddTriangle(start + 2, start + 3, start);
                }
            }
        }
    }

    public class Image : MaskableGraphic
    {
        /// <summary>
        /// This stub has only Simple and Filled, with Unity's numbers; Unity's enum also has Sliced
        /// (1) and Tiled (2).
        /// </summary>
        public enum Type
        {
            Simple = 0,
            Filled = 3
        }

        [SerializeField] private Sprite m_Sprite;
        [NonSerialized] private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_FillClockwise = true;
        [SerializeField] private int m_FillOrigin;

        protected Image()
        {
            useLegacyMeshGeneration = false;
        }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                    return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        /// <summary>Shown instead of sprite when set; reads back the sprite shown.</summary>
        public Sprite overrideSprite
        {
            get { return activeSprite; }
            set
            {
                if (m_OverrideSprite == value)
                    return;
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        Sprite activeSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                value = Mathf.Clamp01(value);
                if (m_FillAmount == value)
                    return;
                m_FillAmount = value;
                SetVerticesDirty();
            }
        }

        public bool fillClockwise
        {
            get { return m_FillClockwise; }
            set
            {
                m_FillClockwise = value;
                SetVerticesDirty();
            }
        }

        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set
            {
                m_FillOrigin = value;
                SetVerticesDirty();
            }
        }

        public float pixelsPerUnit
        {
            get
            {
                float spritePpu = activeSprite != null ? activeSprite.pixelsPerUnit : 100f;
                Canvas c = canvas;
                float refPpu = c != null ? c.referencePixelsPerUnit : 100f;
                return spritePpu / refPpu;
            }
        }

        /// <summary>Sizes the rectangle to the sprite's pixels.</summary>
        public virtual void SetNativeSize()
        {
            Sprite s = activeSprite;
            if (s == null)
                return;
            float ppu = pixelsPerUnit;
            RectTransform rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(s.rect.width / ppu, s.rect.height / ppu);
            SetAllDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Unlike Unity, which cuts a Filled image's mesh by fillAmount, fill method, origin
            // and direction, this stub only drops the mesh at zero fill and otherwise draws what
            // the base graphic draws, so a fill of 0.3 looks the same as 1.
            if (m_Type == Type.Filled && m_FillAmount <= 0f)
            {
                vh.Clear();
                return;
            }
            base.OnPopulateMesh(vh);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        protected RawImage()
        {
            useLegacyMeshGeneration = false;
        }

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value)
                    return;
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }
    }
}
