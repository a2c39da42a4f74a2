/// <summary>
/// Ab包的版本信息
/// </summary>
public class AbMd5Config
{
    public string AbPath { get; set; }

    public int AbVersion { get; set; }

    public int AbSize { get; set; }

    /// <summary>
    /// When a saved config exists, ComparisonMd5Config resets this to -1 or copies its saved value.
    /// </summary>
    public int AbLastVersion { get; set; }
}
