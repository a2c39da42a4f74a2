// Stand-in for Unity's ImageConversion: PNG and baseline JPEG files encoded from a texture's pixels; LoadImage reads the size only.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            return ImageCodec.Png(tex.RawPixels, tex.width, tex.height, tex.HasAlpha);
        }

        public static byte[] EncodeToJPG(this Texture2D tex)
        {
            return EncodeToJPG(tex, 75);
        }

        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            return ImageCodec.Jpeg(tex.RawPixels, tex.width, tex.height, tex.HasAlpha, quality);
        }

        /// <summary>Takes the PNG's or JPEG's width and height; the pixels stay blank.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            return LoadImage(tex, data, false);
        }

        /// <summary>
        /// The markNonReadable flag is ignored here; in Unity, passing true frees the texture's
        /// CPU-side copy of the pixels after loading, so scripts can no longer read them.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            int w, h;
            if (tex == null || !MediaInfo.ImageSize(data, out w, out h))
                return false;
            // Unity loads PNG into RGBA32 and JPEG into RGB24.
            tex.Loaded(w, h, data[0] == 0x89 ? TextureFormat.RGBA32 : TextureFormat.RGB24);
            return true;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>Writes PNG and baseline JPEG files. Pixels are bottom row first, as Unity keeps them; null means blank.</summary>
    internal static class ImageCodec
    {
        // ---- PNG ----

        internal static byte[] Png(Color32[] px, int w, int h, bool alpha)
        {
            int bpp = alpha ? 4 : 3;
            byte[] raw = new byte[(w * bpp + 1) * h];
            int o = 0;
            for (int y = h - 1; y >= 0; y--)
            {
                raw[o++] = 0; // filter: none
                for (int x = 0; x < w; x++)
                {
                    Color32 c = px != null ? px[y * w + x] : new Color32(0, 0, 0, 0);
                    raw[o++] = c.r;
                    raw[o++] = c.g;
                    raw[o++] = c.b;
                    if (alpha)
                        raw[o++] = c.a;
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true))
                zs.Write(raw, 0, raw.Length);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] ihdr = new byte[13];
            BE32(ihdr, 0, w);
            BE32(ihdr, 4, h);
            ihdr[8] = 8;                       // bit depth
            ihdr[9] = (byte)(alpha ? 6 : 2);   // RGBA or RGB
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            BE32(head, 0, data.Length);
            for (int i = 0; i < 4; i++)
                head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
            crc = Crc(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
            byte[] c = new byte[4];
            BE32(c, 0, (int)crc);
            s.Write(c, 0, 4);
        }

        static uint[] s_CrcTable;

        static uint Crc(uint crc, byte[] d, int start, int count)
        {
            if (s_CrcTable == null)
            {
                uint[] t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                s_CrcTable = t;
            }
            for (int i = start; i < start + count; i++)
                crc = s_CrcTable[(crc ^ d[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void BE32(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        // ---- JPEG (baseline, YCbCr 4:4:4) ----

        // The example luminance quantization table of the JPEG standard, in natural order.
        static readonly int[] s_BaseQuant =
        {
            16, 11, 10, 16, 24, 40, 51, 61,
            12, 12, 14, 19, 26, 58, 60, 55,
            14, 13, 16, 24, 40, 57, 69, 56,
            14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77,
            24, 35, 55, 64, 81, 104, 113, 92,
            49, 64, 78, 87, 103, 121, 120, 101,
            72, 92, 95, 98, 112, 100, 103, 99
        };

        static int[] s_ZigZag;
        static double[,] s_Cos;

        // Zigzag order: zz[k] is the natural index of the k-th coefficient.
        static int[] ZigZag()
        {
            if (s_ZigZag != null)
                return s_ZigZag;
            int[] zz = new int[64];
            int k = 0;
            for (int d = 0; d < 15; d++)
            {
                int lo = Math.Max(0, d - 7), hi = Math.Min(7, d);
                for (int i = lo; i <= hi; i++)
                {
                    int row = d % 2 == 0 ? d - i : i;
                    int col = d - row;
                    zz[k++] = row * 8 + col;
                }
            }
            return s_ZigZag = zz;
        }

        sealed class BitWriter
        {
            internal readonly MemoryStream m_Out = new MemoryStream();
            int m_Acc;
            int m_Count;

            internal void Write(int bits, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    m_Acc = (m_Acc << 1) | ((bits >> i) & 1);
                    if (++m_Count == 8)
                        Flush();
                }
            }

            void Flush()
            {
                m_Out.WriteByte((byte)m_Acc);
                if (m_Acc == 0xFF)
                    m_Out.WriteByte(0);
                m_Acc = 0;
                m_Count = 0;
            }

            internal void Pad()
            {
                while (m_Count != 0)
                    Write(1, 1);
            }
        }

        // Huffman tables with codes of one length: DC categories 0-11 take 4 bits, the 162 AC
        // symbols 8 bits, in symbol order (valid canonical tables; no all-ones code is used).
        static readonly byte[] s_AcSymbols = AcSymbols();

        static byte[] AcSymbols()
        {
            byte[] s = new byte[162];
            int n = 0;
            s[n++] = 0x00;
            s[n++] = 0xF0;
            for (int run = 0; run < 16; run++)
                for (int size = 1; size <= 10; size++)
                    s[n++] = (byte)((run << 4) | size);
            return s;
        }

        static readonly int[] s_AcCodes = AcCodes();

        static int[] AcCodes()
        {
            int[] codes = new int[256];
            for (int i = 0; i < s_AcSymbols.Length; i++)
                codes[s_AcSymbols[i]] = i;
            return codes;
        }

        static int AcCode(int symbol)
        {
            return s_AcCodes[symbol];
        }

        internal static byte[] Jpeg(Color32[] px, int w, int h, bool alpha, int quality)
        {
            quality = Math.Max(1, Math.Min(100, quality));
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            int[] q = new int[64];
            for (int i = 0; i < 64; i++)
                q[i] = Math.Max(1, Math.Min(255, (s_BaseQuant[i] * scale + 50) / 100));
            int[] zz = ZigZag();
            if (s_Cos == null)
            {
                double[,] c = new double[8, 8];
                for (int x = 0; x < 8; x++)
                    for (int u = 0; u < 8; u++)
                        c[x, u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
                s_Cos = c;
            }

            MemoryStream o = new MemoryStream();
            o.WriteByte(0xFF); o.WriteByte(0xD8);                          // SOI
            Segment(o, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            byte[] dqt = new byte[65];
            for (int k = 0; k < 64; k++)
                dqt[1 + k] = (byte)q[zz[k]];
            Segment(o, 0xDB, dqt);
            Segment(o, 0xC0, new byte[]
            {
                8, (byte)(h >> 8), (byte)h, (byte)(w >> 8), (byte)w, 3,
                1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0
            });
            byte[] dht = new byte[1 + 16 + 12 + 1 + 16 + 162];
            int p = 0;
            dht[p++] = 0x00;                                                  // DC table 0
            dht[p + 3] = 12;                                                  // 12 codes of 4 bits
            p += 16;
            for (int i = 0; i < 12; i++)
                dht[p++] = (byte)i;
            dht[p++] = 0x10;                                                  // AC table 0
            dht[p + 7] = 162;                                                 // 162 codes of 8 bits
            p += 16;
            Array.Copy(s_AcSymbols, 0, dht, p, 162);
            Segment(o, 0xC4, dht);
            Segment(o, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

            BitWriter bw = new BitWriter();
            int[] prevDc = new int[3];
            double[] block = new double[64];
            int[] coef = new int[64];
            for (int by = 0; by < (h + 7) / 8; by++)
            {
                for (int bx = 0; bx < (w + 7) / 8; bx++)
                {
                    for (int comp = 0; comp < 3; comp++)
                    {
                        for (int yy = 0; yy < 8; yy++)
                        {
                            // Image rows go top down; Unity's rows bottom up.
                            int srcY = h - 1 - Math.Min(h - 1, by * 8 + yy);
                            for (int xx = 0; xx < 8; xx++)
                            {
                                int srcX = Math.Min(w - 1, bx * 8 + xx);
                                Color32 c = px != null ? px[srcY * w + srcX] : new Color32(0, 0, 0, 0);
                                double r = c.r, g = c.g, b = c.b;
                                double v = comp == 0 ? 0.299 * r + 0.587 * g + 0.114 * b
                                    : comp == 1 ? -0.168736 * r - 0.331264 * g + 0.5 * b + 128
                                    : 0.5 * r - 0.418688 * g - 0.081312 * b + 128;
                                block[yy * 8 + xx] = v - 128;
                            }
                        }
                        Dct(block, q, coef);
                        int diff = coef[0] - prevDc[comp];
                        prevDc[comp] = coef[0];
                        int size = Bits(diff);
                        bw.Write(size, 4);
                        if (size > 0)
                            bw.Write(Amplitude(diff, size), size);
                        int run = 0;
                        for (int k = 1; k < 64; k++)
                        {
                            int v = coef[zz[k]];
                            if (v == 0)
                            {
                                run++;
                                continue;
                            }
                            while (run > 15)
                            {
                                bw.Write(AcCode(0xF0), 8);
                                run -= 16;
                            }
                            int s = Bits(v);
                            bw.Write(AcCode((run << 4) | s), 8);
                            bw.Write(Amplitude(v, s), s);
                            run = 0;
                        }
                        if (run > 0)
                            bw.Write(AcCode(0x00), 8);
                    }
                }
            }
            bw.Pad();
            bw.m_Out.WriteTo(o);
            o.WriteByte(0xFF); o.WriteByte(0xD9);                          // EOI
            return o.ToArray();
        }

        static void Dct(double[] f, int[] q, int[] outCoef)
        {
            double[,] c = s_Cos;
            double[] tmp = new double[64];
            for (int y = 0; y < 8; y++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int x = 0; x < 8; x++)
                        sum += f[y * 8 + x] * c[x, u];
                    tmp[y * 8 + u] = sum;
                }
            for (int v = 0; v < 8; v++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int y = 0; y < 8; y++)
                        sum += tmp[y * 8 + u] * c[y, v];
                    double cu = u == 0 ? Math.Sqrt(0.5) : 1, cv = v == 0 ? Math.Sqrt(0.5) : 1;
                    int k = (int)Math.Round(0.25 * cu * cv * sum / q[v * 8 + u]);
                    // Baseline codes at most 10 bits of magnitude for AC and 11 for the DC difference.
                    outCoef[v * 8 + u] = Math.Max(-1023, Math.Min(1023, k));
                }
        }

        // The magnitude category of a coefficient: its bit count.
        static int Bits(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0)
            {
                n++;
                v >>= 1;
            }
            return n;
        }

        static int Amplitude(int v, int size)
        {
            return v >= 0 ? v : v + (1 << size) - 1;
        }

        static void Segment(Stream s, int marker, byte[] data)
        {
            s.WriteByte(0xFF);
            s.WriteByte((byte)marker);
            int len = data.Length + 2;
            s.WriteByte((byte)(len >> 8));
            s.WriteByte((byte)len);
            s.Write(data, 0, data.Length);
        }
    }
}
