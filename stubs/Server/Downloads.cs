// Stand-in for the game's API servers and download host: the download host (config CSVs, asset bundles built from data folders, placeholder images and sounds).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace StandInServer
{
    /// <summary>
    /// Serves <c>&lt;prefix&gt;/Android/&lt;AbPath&gt;</c>:
    /// - <c>Csvs/&lt;name&gt;.csv</c> from data/Csvs/ (the game's CSV: first row = property names of
    ///   AbMd5Config / AbConfig). In rows naming a bundle, the server writes the bundle's AbVersion and AbSize.
    /// - a bundle: a zip archive (the engine stand-in's bundle format) of the folder data/bundles/&lt;AbPath&gt;/,
    ///   one entry per file, named by its path in the folder (extension kept, as the engine stand-in types
    ///   assets by it; assets are looked up without it). A bundle listed in a CSV without a folder is empty.
    /// The game hashes nothing: it takes a bundle as current when the file &lt;AbPath&gt;versions&lt;AbVersion&gt; exists.
    /// So AbVersion is made from the bundle's MD5, and an edited folder is fetched again.
    /// </summary>
    public class Downloads
    {
        readonly Dictionary<string, byte[]> m_Bundles = new Dictionary<string, byte[]>(StringComparer.Ordinal);
        readonly Dictionary<string, string> m_Csvs = new Dictionary<string, string>(StringComparer.Ordinal);

        public Downloads(string dataDir)
        {
            string bundles = Path.Combine(dataDir, "bundles");
            if (Directory.Exists(bundles))
            {
                foreach (string dir in Directory.GetDirectories(bundles))
                    m_Bundles[Path.GetFileName(dir)] = Zip(dir);
            }
            foreach (string csv in Directory.GetFiles(Path.Combine(dataDir, "Csvs"), "*.csv"))
                m_Csvs[Path.GetFileName(csv)] = FillBundleColumns(File.ReadAllText(csv));
            foreach (KeyValuePair<string, byte[]> b in m_Bundles.OrderBy(b => b.Key, StringComparer.Ordinal))
                Site.Log("bundle " + b.Key + ": " + b.Value.Length + " bytes, AbVersion " + Version(b.Value));
        }

        /// <summary>The file at a path below /Android/, or null.</summary>
        public Reply Get(string abPath)
        {
            if (abPath.StartsWith("Csvs/", StringComparison.Ordinal))
            {
                string text;
                if (!m_Csvs.TryGetValue(abPath.Substring(5), out text))
                    return null;
                return new Reply { ContentType = "text/csv; charset=utf-8", Body = Encoding.UTF8.GetBytes(text) };
            }
            byte[] bundle;
            if (m_Bundles.TryGetValue(abPath, out bundle))
                return new Reply { ContentType = "application/octet-stream", Body = bundle };
            return Placeholder(abPath);
        }

        /// <summary>
        /// Writes AbVersion and AbSize into each row whose AbPath is a bundle (a name without an
        /// extension); a bundle without a folder is made empty.
        /// </summary>
        string FillBundleColumns(string csv)
        {
            string[] lines = csv.Replace("\r\n", "\n").Split('\n');
            List<string> header = lines[0].Split(',').Select(h => h.Trim()).ToList();
            int path = header.IndexOf("AbPath");
            int version = header.IndexOf("AbVersion");
            int size = header.IndexOf("AbSize");
            StringBuilder sb = new StringBuilder(lines[0]).Append('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                string[] cells = lines[i].Split(',');
                string ab = path >= 0 && path < cells.Length ? cells[path].Trim() : "";
                if (ab.Length > 0 && !Path.GetFileName(ab).Contains('.'))
                {
                    if (!m_Bundles.ContainsKey(ab))
                        m_Bundles[ab] = Zip(null);
                    byte[] bundle = m_Bundles[ab];
                    if (version >= 0 && version < cells.Length)
                        cells[version] = Version(bundle).ToString();
                    if (size >= 0 && size < cells.Length)
                        cells[size] = bundle.Length.ToString();
                }
                sb.Append(string.Join(",", cells)).Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>1..99998 from the bundle's MD5 (99999 is the game's name for a download in progress).</summary>
        static int Version(byte[] bundle)
        {
            byte[] md5 = MD5.HashData(bundle);
            return (int)(BitConverter.ToUInt32(md5, 0) % 99998u) + 1;
        }

        /// <summary>A zip of the folder's files, in name order with a fixed date, so the same files give the same bytes.</summary>
        static byte[] Zip(string dir)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                if (dir != null)
                {
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string name = Path.GetRelativePath(dir, file).Replace('\\', '/');
                        ZipArchiveEntry entry = zip.CreateEntry(name, CompressionLevel.Optimal);
                        entry.LastWriteTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
                        using (Stream s = entry.Open())
                        {
                            byte[] bytes = File.ReadAllBytes(file);
                            s.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            }
            return ms.ToArray();
        }

        // ---- placeholder images and sounds (the repo has no art) ----

        /// <summary>A 1x1 PNG for an image path, a short silent WAV for a sound path, else null.</summary>
        public static Reply Placeholder(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
                return new Reply { ContentType = "image/png", Body = Png };
            if (ext == ".wav" || ext == ".mp3" || ext == ".ogg")
                return new Reply { ContentType = "audio/wav", Body = Wav };
            return null;
        }

        static readonly byte[] Png = MakePng();
        static readonly byte[] Wav = MakeWav();

        /// <summary>A 1x1 white RGBA PNG.</summary>
        static byte[] MakePng()
        {
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A });
            // width 1, height 1, 8 bits, colour type 6 (RGBA), deflate, no filter, no interlace
            Chunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                z.Write(new byte[] { 0, 255, 255, 255, 255 });
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            WriteBigEndian(s, (uint)data.Length);
            s.Write(typeBytes);
            s.Write(data);
            WriteBigEndian(s, Crc32(typeBytes.Concat(data).ToArray()));
        }

        static void WriteBigEndian(Stream s, uint v)
        {
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        }

        static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return ~crc;
        }

        /// <summary>0.1 s of silence: 16-bit mono PCM at 8000 Hz.</summary>
        static byte[] MakeWav()
        {
            const int rate = 8000;
            int dataBytes = rate / 10 * 2;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + dataBytes);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(rate);
            w.Write(rate * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(dataBytes);
            w.Write(new byte[dataBytes]);
            w.Flush();
            return ms.ToArray();
        }
    }
}
