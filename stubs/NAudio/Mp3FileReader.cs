// Stand-in for NAudio's Mp3FileReader: MP3 decoded to 16-bit PCM by the managed NLayer decoder (NAudio's own needs Windows ACM).
using System;
using System.IO;
using NLayer;

namespace NAudio.Wave
{
    /// <summary>
    /// Presents NLayer's decoding as 16-bit PCM. Length and Position count output bytes, which are
    /// half of MpegFile's float bytes, so 4000 float bytes give a Length of 2000.
    /// </summary>
    public class Mp3FileReader : WaveStream
    {
        readonly MpegFile mpeg;
        readonly WaveFormat waveFormat;
        readonly long length;
        long position;

        public Mp3FileReader(Stream inputStream)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }
            mpeg = new MpegFile(inputStream);
            waveFormat = new WaveFormat(mpeg.SampleRate, 16, mpeg.Channels);
            // MpegFile counts samples of all channels as float; two bytes each once converted
            length = mpeg.Length / sizeof(float) * 2;
        }

        public override WaveFormat WaveFormat
        {
            get { return waveFormat; }
        }

        public override long Length
        {
            get { return length; }
        }

        public override long Position
        {
            get { return position; }
            set
            {
                long frame = waveFormat.BlockAlign;
                value = Math.Max(0, Math.Min(length, value / frame * frame));
                mpeg.Position = value / 2 * sizeof(float);
                position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            count -= count % 2;
            int read = mpeg.ReadSamplesInt16(buffer, offset, count);
            position += read;
            return read;
        }

        public override int Read(Span<byte> buffer)
        {
            byte[] temp = new byte[buffer.Length];
            int read = Read(temp, 0, temp.Length);
            temp.AsSpan(0, read).CopyTo(buffer);
            return read;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mpeg.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
