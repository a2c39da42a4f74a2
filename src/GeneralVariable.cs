/*
 * Builds Android jar URLs into the APK's assets folder for StreamingAssets and for the BuildABs
 * asset bundle folder beneath it.
 */
using UnityEngine;

/// <summary>
/// 常用的变量类
/// </summary>
public class GeneralVariable
{
    /// <summary>
    /// 安卓中 streamingasset 虚拟路径
    /// </summary>
    public static string StreamingAssetsPath
    {
        get
        {
            string path = string.Empty;
            path = "jar:file://" + Application.dataPath + "!/assets/";
            return path;
        }
    }

    public static string AssetBundlePath { get { return StreamingAssetsPath + "BuildABs/"; } }
}
