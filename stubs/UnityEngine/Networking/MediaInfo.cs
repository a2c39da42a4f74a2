// Stand-in for Unity's media decoding in downloads and bundles: only sizes and lengths are read from the headers.
using System;

namespace UnityEngine.StandIn
{
    /// <summary>Reads an image's size and a sound's length from their file headers.</summary>
    internal static class MediaInfo
    {
        /// <summary>
        /// Only PNG and JPEG headers are read and no pixels are decoded, so a file with a sound
        /// header but damaged image data still reports a size here, whereas Unity's image loading
        /// decodes the whole file and fails on it.
        /// </summary>
        internal static bool ImageSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d == null || d.Length < 24)
                return false;
            // PNG: signature, then the IHDR chunk with big-endian width and height.
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = BE32(d, 16);
                height = BE32(d, 20);
                return width > 0 && height > 0;
            }
            // JPEG: walk the markers to the first start-of-frame.
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    int marker = d[i + 1];
                    if (marker == 0xFF)
                    {
                        i++;
                        continue;
                    }
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                    {
                        i += 2;
                        continue;
                    }
                    int len = (d[i + 2] << 8) | d[i + 3];
                    bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                    if (sof)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return width > 0 && height > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        /// <summary>Length in seconds of a WAV (exact), MP3 or Ogg Vorbis (estimated) file; 0 when unknown.</summary>
        internal static float AudioLength(byte[] d, out int channels, out int frequency)
        {
            channels = 1;
            frequency = 44100;
            if (d == null || d.Length < 12)
                return 0f;
            if (Tag(d, 0, "RIFF") && Tag(d, 8, "WAVE"))
                return WavLength(d, out channels, out frequency);
            if (Tag(d, 0, "OggS"))
                return OggLength(d, out channels, out frequency);
            return Mp3Length(d, out channels, out frequency);
        }

        static float WavLength(byte[] d, out int channels, out int frequency)
        {
            channels = 1;
            frequency = 44100;
            int byteRate = 0;
            int i = 12;
            while (i + 8 <= d.Length)
            {
                int size = LE32(d, i + 4);
                if (Tag(d, i, "fmt ") && i + 24 <= d.Length)
                {
                    channels = Math.Max(1, LE16(d, i + 10));
                    frequency = LE32(d, i + 12);
                    byteRate = LE32(d, i + 16);
                }
                else if (Tag(d, i, "data"))
                {
                    long bytes = Math.Min((long)(uint)size, d.Length - (i + 8));
                    return byteRate > 0 ? (float)((double)bytes / byteRate) : 0f;
                }
                if (size < 0)
                    break;
                i += 8 + size + (size & 1);
            }
            return 0f;
        }

        static readonly int[] s_Mp3Rates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
        static readonly int[] s_Mp3Rates2 = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 };
        static readonly int[] s_Mp3Freqs = { 44100, 48000, 32000, 0 };

        // Estimate from the first frame's bit rate (exact for constant bit rate files).
        static float Mp3Length(byte[] d, out int channels, out int frequency)
        {
            channels = 2;
            frequency = 44100;
            int i = 0;
            if (Tag(d, 0, "ID3") && d.Length > 10)
                i = 10 + ((d[6] & 0x7F) << 21 | (d[7] & 0x7F) << 14 | (d[8] & 0x7F) << 7 | (d[9] & 0x7F));
            for (; i + 4 <= d.Length; i++)
            {
                if (d[i] != 0xFF || (d[i + 1] & 0xE0) != 0xE0)
                    continue;
                int version = (d[i + 1] >> 3) & 3;   // 3 = MPEG1, 2 = MPEG2, 0 = MPEG2.5
                int layer = (d[i + 1] >> 1) & 3;     // 1 = layer III
                int rateIndex = d[i + 2] >> 4;
                int freqIndex = (d[i + 2] >> 2) & 3;
                if (version == 1 || layer == 0 || rateIndex == 0 || rateIndex == 15 || freqIndex == 3)
                    continue;
                int kbps = version == 3 ? s_Mp3Rates[rateIndex] : s_Mp3Rates2[rateIndex];
                frequency = s_Mp3Freqs[freqIndex] >> (version == 3 ? 0 : version == 2 ? 1 : 2);
                channels = (d[i + 3] >> 6) == 3 ? 1 : 2;
                // The length is the byte count from this frame to the end of the data, divided by
                // this frame's bit rate. A variable bit rate file can therefore get a length here
                // that differs from the one Unity reports after decoding every frame.
                return kbps > 0 ? (float)((d.Length - i) * 8.0 / (kbps * 1000.0)) : 0f;
            }
            return 0f;
        }

        // The last page's granule position counts the samples; the rate is in the identification header.
        static float OggLength(byte[] d, out int channels, out int frequency)
        {
            channels = 1;
            frequency = 44100;
            int id = IndexOf(d, "vorbis", 0);
            if (id > 0 && id + 15 <= d.Length)
            {
                channels = Math.Max(1, (int)d[id + 6]);
                frequency = LE32(d, id + 7);
            }
            for (int i = d.Length - 14; i >= 0; i--)
            {
                if (Tag(d, i, "OggS"))
                {
                    long samples = BitConverter.ToInt64(d, i + 6);
                    return frequency > 0 && samples > 0 ? (float)((double)samples / frequency) : 0f;
                }
            }
            return 0f;
        }

        static int IndexOf(byte[] d, string tag, int from)
        {
            for (int i = from; i + tag.Length <= d.Length; i++)
                if (Tag(d, i, tag))
                    return i;
            return -1;
        }

        static bool Tag(byte[] d, int at, string tag)
        {
            if (at < 0 || at + tag.Length > d.Length)
                return false;
            for (int i = 0; i < tag.Length; i++)
                if (d[at + i] != tag[i])
                    return false;
            return true;
        }

        static int BE32(byte[] d, int i)
        {
            return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
        }

        static int LE32(byte[] d, int i)
        {
            return d[i] | (d[i + 1] << 8) | (d[i + 2] << 16) | (d[i + 3] << 24);
        }

        static int LE16(byte[] d, int i)
        {
            return d[i] | (d[i + 1] << 8);
        }
    }
}
