using UnityEngine;

/// <summary>
/// 打印streamingAssets路径测试
/// </summary>
public class LOOK_StreamingAssetsPath : MonoBehaviour
{
    /// <summary>
    /// 获取StreamingAssets文件夹路径
    /// </summary>
    void Start()
    {
        string path = string.Empty;

#if UNITY_EDITOR

        path = Application.dataPath + "/StreamingAssets/";

#elif UNITY_IPHONE

        path = Application.streamingAssetsPath + "/";

#elif UNITY_ANDROID

        path = Application.streamingAssetsPath + "/";
        
#else

        path = Application.streamingAssetsPath + "/";

#endif

        //path:Assets/StreamingAssets/
        Debug.Log(path);
    }
}
