// Stand-in for Unity's textures and sprites (Texture, Texture2D, RenderTexture, Sprite): real sizes and pixel arrays, nothing on a GPU.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        RGB565 = 7,
        R16 = 9,
        DXT1 = 10,
        ETC_RGB4 = 34
    }

    public partial class Texture
    {
        [SerializeField] private int m_Width;
        [SerializeField] private int m_Height;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        // Sets the size without the checks a subclass adds to the setters.
        internal void SetSize(int w, int h)
        {
            m_Width = w;
            m_Height = h;
        }
    }

    /// <summary>
    /// A texture whose pixels live in memory (Color32, row 0 at the bottom as in Unity). Until something
    /// is written the pixels are blank: clear, or opaque black for formats without alpha.
    /// </summary>
    public partial class Texture2D
    {
        // Size of a blank texture made for a missing asset.
        const int BlankSize = 64;

        [SerializeField] private TextureFormat m_TextureFormat = TextureFormat.RGBA32;
        [SerializeField] private bool m_MipMap;
        [NonSerialized] private Color32[] m_Pixels;

        private Texture2D() : this(BlankSize, BlankSize)
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0)
                throw new ArgumentException("Texture2D: width and height must not be negative");
            SetSize(width, height);
            m_TextureFormat = textureFormat;
            m_MipMap = mipChain;
        }

        public override int width
        {
            get { return base.width; }
            set { throw new NotSupportedException("Texture2D.width can not be set; use Resize"); }
        }

        public override int height
        {
            get { return base.height; }
            set { throw new NotSupportedException("Texture2D.height can not be set; use Resize"); }
        }

        internal bool HasAlpha
        {
            get { return m_TextureFormat != TextureFormat.RGB24 && m_TextureFormat != TextureFormat.RGB565 && m_TextureFormat != TextureFormat.DXT1 && m_TextureFormat != TextureFormat.ETC_RGB4 && m_TextureFormat != TextureFormat.R16; }
        }

        /// <summary>The pixels, or null while the texture is blank.</summary>
        internal Color32[] RawPixels
        {
            get { return m_Pixels; }
        }

        Color32 Blank
        {
            get { return new Color32(0, 0, 0, HasAlpha ? (byte)0 : (byte)255); }
        }

        Color32[] Pixels
        {
            get
            {
                if (m_Pixels == null)
                {
                    m_Pixels = new Color32[width * height];
                    Color32 blank = Blank;
                    if (blank.a != 0)
                        for (int i = 0; i < m_Pixels.Length; i++)
                            m_Pixels[i] = blank;
                }
                return m_Pixels;
            }
        }

        Color32 Store(Color32 c)
        {
            if (!HasAlpha)
                c.a = 255;
            return c;
        }

        // Unity's default wrap mode repeats the texture outside its bounds.
        static int Wrap(int v, int size)
        {
            int m = v % size;
            return m < 0 ? m + size : m;
        }

        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0)
                return Color.clear;
            if (m_Pixels == null)
                return Blank;
            return m_Pixels[Wrap(y, height) * width + Wrap(x, width)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
                return;
            Pixels[y * width + x] = Store(color);
        }

        /// <summary>The pixels of a block, row by row from its lower left corner.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
                throw new ArgumentException("Texture2D.GetPixels: the block lies outside the texture");
            Color32[] src = Pixels;
            Color[] result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    result[j * blockWidth + i] = src[(y + j) * width + x + i];
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < width * height)
                throw new ArgumentException("Texture2D.SetPixels: array is too small");
            Color32[] dst = Pixels;
            for (int i = 0; i < dst.Length; i++)
                dst[i] = Store(colors[i]);
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < width * height)
                throw new ArgumentException("Texture2D.SetPixels32: array is too small");
            Color32[] dst = Pixels;
            for (int i = 0; i < dst.Length; i++)
                dst[i] = Store(colors[i]);
        }

        public void Apply()
        {
        }

        /// <summary>Reads from the active render target, which nothing draws on: the area becomes blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            if (m_Pixels == null)
                return;
            Color32 blank = Blank;
            int w = (int)source.width, h = (int)source.height;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++)
                {
                    int x = destX + i, y = destY + j;
                    if (x >= 0 && y >= 0 && x < width && y < height)
                        m_Pixels[y * width + x] = blank;
                }
        }

        // LoadImage: the size read from the file; the pixels stay blank.
        internal void Loaded(int w, int h, TextureFormat format)
        {
            m_TextureFormat = format;
            SetSize(w, h);
            m_Pixels = null;
        }
    }

    public class RenderTexture : Texture
    {
        [SerializeField] private int m_DepthFormat;

        static RenderTexture s_Active;

        public RenderTexture(int width, int height, int depth)
        {
            SetSize(width, height);
            m_DepthFormat = depth;
        }

        /// <summary>Frees the texture's GPU memory; the object stays and is made again on its next use. Nothing is held here.</summary>
        public void Release()
        {
        }

        /// <summary>The render target that ReadPixels reads from; null is the screen.</summary>
        public static RenderTexture active
        {
            get { return s_Active; }
            set { s_Active = value; }
        }
    }

    /// <summary>A rectangle of a texture, with the pivot and scale Unity draws it at.</summary>
    public partial class Sprite
    {
        [SerializeField] private Texture2D m_Texture;
        [SerializeField] private Rect m_Rect;
        [SerializeField] private Vector2 m_Pivot;
        [SerializeField] private float m_PixelsToUnits = 100f;

        // A blank sprite for a missing asset: a blank texture of its own.
        private Sprite()
        {
            m_Rect = new Rect(0f, 0f, 64f, 64f);
            m_Pivot = new Vector2(32f, 32f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null)
                return null;
            if (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width + 0.001f || rect.yMax > texture.height + 0.001f)
            {
                Debug.LogError("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height
                    + ") from a texture (" + texture.name + ") of size " + texture.width + "x" + texture.height);
                return null;
            }
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            // Create takes the pivot normalized; the sprite keeps it in pixels.
            s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.m_PixelsToUnits = pixelsPerUnit;
            return s;
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture is null)
                {
                    m_Texture = new Texture2D((int)m_Rect.width, (int)m_Rect.height);
                    m_Texture.name = name;
                }
                return m_Texture;
            }
        }

        public Rect rect
        {
            get { return m_Rect; }
        }

        public float pixelsPerUnit
        {
            get { return m_PixelsToUnits; }
        }
    }
}
