/*
 * Plain data record describing one asset bundle: identifiers, path, priority, current and last
 * version numbers, size, dependency string and type.
 */
using XLua;

public class AbConfig
{
    public int AbId { get; set; }

    public string AbName { get; set; }

    public string AbPath { get; set; }

    public int ABSCIndex { get; set; }
    public string ABSCName { get; set; }
    public int AbPriority { get; set; }

    public int AbVersion { get; set; }

    public int AbLastVersion { get; set; }

    public int AbSize { get; set; }

    public string AbDepend { get; set; }

    public int AbType { get; set; }
}
