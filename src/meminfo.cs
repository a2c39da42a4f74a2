/*
 * Fills the shared static minf from the Linux /proc/meminfo file, keeping five counters in the
 * file's kB units; callers run getMemInfo and, when it returns true, read minf.
 */
using System;
using System.IO;

/// <summary>
/// The device's memory, read from /proc/meminfo (kB).
/// </summary>
public static class meminfo
{
    public struct meminf
    {
        public long memtotal;
        public long memfree;
        public long memavailable;
        public long buffers;
        public long cached;
    }

    public static meminf minf;

    /// <summary>
    /// Reads /proc/meminfo into minf; false when it cannot be read.
    /// </summary>
    public static bool getMemInfo()
    {
        try
        {
            meminf m = new meminf();
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                // A line such as "MemTotal:  3809284 kB" splits on colons and spaces, empty pieces
                // dropped, into MemTotal, 3809284 and kB, so parts[0] is the key and parts[1] the
                // value.
                string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    continue;
                long value;
                if (!long.TryParse(parts[1], out value))
                    continue;
                switch (parts[0])
                {
                    case "MemTotal": m.memtotal = value; break;
                    case "MemFree": m.memfree = value; break;
                    case "MemAvailable": m.memavailable = value; break;
                    case "Buffers": m.buffers = value; break;
                    case "Cached": m.cached = value; break;
                }
            }
            // minf is replaced even when false is returned for a missing or zero MemTotal; a
            // failed read leaves it unchanged.
            minf = m;
            return m.memtotal > 0;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
