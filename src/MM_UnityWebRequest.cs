/*************************************************************************
 *  功能: UnityWebRequest相关请求功能封装；String/Text/File/Audio/图片/AssetBundle/上传BYTE/表单 上传各类数据
 *************************************************************************/
using NAudio.Wave;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Wraps Unity's UnityWebRequest, plus one legacy WWW call, in fire-and-forget helpers that fetch
/// text, files, textures, asset bundles and audio, and that post forms, strings and raw PUT bodies.
/// Each public method only passes a private iterator of the same shape to StartCoroutine. The
/// iterator builds the request, yields until the send finishes, then gives the caller's callback
/// the request or a result derived from it. Callbacks therefore run on a later frame, never inside
/// the public call. Most iterators dispose the request right after the callback returns, so callers
/// must read what they need before returning. LoadMusic converts an MP3 to WAV with NAudio and then
/// reuses GetAudioClip on the result.
/// </summary>
public class MM_UnityWebRequest : SingleFramework<MM_UnityWebRequest>
{
    /// <summary>
    /// 获取HTTP请求数据
    /// </summary>
    /// <param name="url">请求连接</param>
    /// <param name="actionResult">请求返回</param>
    public void Get(string url, System.Action<UnityWebRequest> actionResult)
    {
        // Get returns at once; success and failure both reach the caller through the same
        // UnityWebRequest, so the callback must check its error fields itself.
        StartCoroutine(_Get(url, actionResult));
    }
    private IEnumerator _Get(string url, System.Action<UnityWebRequest> actionResult)
    {
        // The using block disposes the request as soon as actionResult returns, so the callback
        // must read the response text, data or status synchronously and must not keep the
        // reference.
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            if (actionResult != null)
            {
                actionResult(www);
            }
        }
    }

    /// <summary>
    /// http的www取连接数据(异步)---不建议使用版本
    /// </summary>
    /// <param name="url">连接</param>
    /// <param name="actionResult">回调结果</param>
    public void WwwGet(string url, System.Action<string> actionResult)
    {
        StartCoroutine(_WwwGet(url, actionResult));
    }
    private IEnumerator _WwwGet(string url, System.Action<string> actionResult)
    {
        WWW www = new WWW(url);
        yield return www;//等待请求反馈
        if (actionResult != null)
        {
            actionResult(www.text);//输出查询到的版本号
        }
        www.Dispose();
    }

    /// <summary>
    /// 下载文件  下载至指定目录下(如果有这个文件不会断点续传)
    /// </summary>
    /// <param name="url">连接</param>
    /// <param name="downloadFilePathAndName">文件名字 + 后缀 如游戏信息记录.txt</param>
    /// <param name="actionResult">回调函数</param>
    public void DownloadFile(string url, string downloadFilePathAndName, System.Action<UnityWebRequest> actionResult)
    {
        // This overload ignores any existing file: DownloadHandlerFile writes straight to
        // downloadFilePathAndName, and the callback fires only after the transfer completes.
        StartCoroutine(_DownloadFile(url, downloadFilePathAndName, actionResult));
    }
    /// <summary>
    ///  下载文件  下载至指定目录下(如果有这个文件不会断点续传)
    /// </summary>
    /// <param name="url">连接</param>
    /// <param name="downloadFilePathAndName">文件名字 + 后缀 如游戏信息记录.txt</param>
    /// <param name="isoverback">true时 是存在覆盖重写 不进行断点下载  两次调用的情况避免同时调用</param>
    /// <param name="actionResult"></param>
    /// <param name="del"></param>
    public void DownloadFile(string url, string downloadFilePathAndName, bool isoverback, System.Action<UnityWebRequest> actionResult, bool del = true)
    {
        // isoverback decides when actionResult fires. When false it fires before sending, with a
        // not-yet-sent request whose progress the caller can poll. When true it fires after
        // completion, and a failed download's file is deleted first. Passing del as false leaves
        // disposal to the caller.
        StartCoroutine(_DownloadFile(url, downloadFilePathAndName, isoverback, actionResult, del));
    }

    private IEnumerator _DownloadFile(string url, string downloadFilePathAndName, bool isoverback, System.Action<UnityWebRequest> actionResult, bool del)
    {
        // Yields one frame before touching the file system, so directory creation and both
        // requests start on the next frame rather than inside DownloadFile.
        yield return null;
        string savePath = Path.GetDirectoryName(downloadFilePathAndName);
        MM_DEBUGZ.Log(savePath);
        // A bare name such as "log.txt" gives an empty directory part, so directory creation is
        // skipped.
        if (!string.IsNullOrEmpty(savePath) && !Directory.Exists(savePath))
        {
            Directory.CreateDirectory(savePath);
        }
        UnityWebRequest www = UnityWebRequest.Head(url);//总大小比对

        yield return www.SendWebRequest();

        www = new UnityWebRequest(url, "GET");
        www.downloadHandler = new DownloadHandlerFile(downloadFilePathAndName);
        // In this mode the callback receives the request before SendWebRequest, so its status and
        // result fields are not filled in yet when it is handed over.
        if (!isoverback)
        {
            if (actionResult != null)
            {
                actionResult(www);
            }
        }
        yield return www.SendWebRequest();

        // On an HTTP or network error the partly written file is deleted, so a failed download
        // leaves no file behind before the callback sees the final status.
        if (isoverback)
        {
            if (www.isHttpError || www.isNetworkError)
            {
                File.Delete(downloadFilePathAndName);
            }

            if (actionResult != null)
            {
                actionResult(www);
            }
        }
        // With del false the request outlives this coroutine, and whoever received it in the
        // callback must Dispose it.
        if (del)
        {
            www.Dispose();
        }
    }
    private IEnumerator _DownloadFile(string url, string downloadFilePathAndName, System.Action<UnityWebRequest> actionResult)
    {
        string savePath = Path.GetDirectoryName(downloadFilePathAndName);
        if (!string.IsNullOrEmpty(savePath) && !Directory.Exists(savePath))
        {
            Directory.CreateDirectory(savePath);
        }
        UnityWebRequest www = new UnityWebRequest(url, "GET");
        www.downloadHandler = new DownloadHandlerFile(downloadFilePathAndName);
        yield return www.SendWebRequest();

        if (actionResult != null)
        {
            actionResult(www);
        }
        www.Dispose();
    }


    /// <summary>
    /// 获取网络图片贴图   仅在网页请求调用 成功时自己释放内存贴图 自己使用  获取过程和之前版本不一致 格式类型也不一 样尽量格式
    /// </summary>
    /// <param name="url">图片连接</param>
    /// <param name="actionResult">回调</param>
    public void GetTexture(string url, System.Action<Texture2D> actionResult, GameObject target)
    {
        StartCoroutine(_GetTexture(url, actionResult, target));
    }
    private IEnumerator _GetTexture(string url, System.Action<Texture2D> actionResult, GameObject target)
    {
        UnityWebRequest request = new UnityWebRequest(url);
        //下载处理者
        DownloadHandlerTexture downloadHandlerTexture = new DownloadHandlerTexture(true);
        //将下载处理器处理这个请求
        request.downloadHandler = downloadHandlerTexture;
        //发送请求
        yield return request.SendWebRequest();
        // A 128×128 placeholder is always created. On success LoadImage replaces its size and
        // pixels with the decoded image; on failure the caller receives the blank placeholder.
        Texture2D texture = new Texture2D(128, 128);
        //如果没有报错
        if (!(request.isNetworkError || request.isHttpError))
        {
            // The bytes are decoded into a texture the caller owns instead of handing out
            // downloadHandlerTexture.texture, because that one is destroyed below.
            texture.LoadImage(request.downloadHandler.data);
        }
        else
        {
            Debug.Log(url + ">>>" + request.error);
        }
        // If target was destroyed while the request was pending, Unity's overloaded null check
        // makes it compare equal to null, and the callback is skipped.
        if (actionResult != null && target != null)
        {
            actionResult(texture);
        }
        // Destroys the texture the handler decoded itself; only the copy filled by LoadImage
        // survives.
        Destroy(downloadHandlerTexture.texture);
        downloadHandlerTexture.Dispose();
        request.Dispose();
    }

    /// <summary>
    /// 获取xml资源获取资源包
    /// 加载资源包需要释放：建议同时释放unit  assetbundle
    /// 可以结合linq来卸载资源
    /// </summary>
    /// <param name="url"></param>
    /// <param name="actionResult"></param>
    public void GetAssetBundle(string url, System.Action<AssetBundle> actionResult)
    {
        StartCoroutine(_GetAssetBundle(url, actionResult));
    }

    private IEnumerator _GetAssetBundle(string url, System.Action<AssetBundle> actionResult)
    {

        UnityWebRequest request = new UnityWebRequest(url);

        //以下载ab资源包为例，unity2018版本UnityWebRequest下载ab包统一使用DownloadHandlerAssetBundle
        //unity5.六七八版本可以使用DownloadHandlerWWW
        DownloadHandlerAssetBundle downloadHandlerAssetBundle = new DownloadHandlerAssetBundle(request.url, uint.MaxValue);
        //将资源处理着告诉requset
        request.downloadHandler = downloadHandlerAssetBundle;
        //发送请求
        yield return request.SendWebRequest();
        // On failure the callback receives null, so it must null-check. A loaded bundle passes to
        // the caller, who must Unload it.
        AssetBundle assetBundle = null;
        if (!(request.isNetworkError || request.isHttpError))
        {
            //通过downloadHandlerAssetBundle.assetBundle调用unity的ab包接口获取ab包
            assetBundle = downloadHandlerAssetBundle.assetBundle;
        }
        if (actionResult != null)
        {
            actionResult(assetBundle);
        }
        request.Dispose();
    }

    /// <summary>
    /// 获取音乐音频数据  文件后缀需要写入 直接可以拿spath播放  .AIFF  .WAV  .MP3  .MP2(这个格式是一个系列的格式)  .OGG  .XM  .IT  .S3M(这个是模块类音乐格式) 只有支持的格式  在IOS上使用MPEG压缩格式文件的音频资源时，先采样后播放。如果出现播放的音乐声调比原音高一半的情况，请把采样设置调大
    /// 支持所有平台很好用
    /// 考虑到这一点，对于在iOS上播放音频资源，我们推荐使用AAC或PCM压缩格式。
    /// 2017可以直接拉取MP3播放  WAV需要转码  安卓长宽达到多少才可以加载（这点未确认）
    /// </summary>
    /// <param name="url">url路径</param>
    /// <param name="actionResult">回调函数 AudioClip 赋值AudioSource.clip后source.Play() </param>
    public void GetAudioClip(string url, System.Action<AudioClip> actionResult, AudioType audioType = AudioType.WAV)
    {
        StartCoroutine(_GetAudioClip(url, actionResult, audioType));
    }
    private IEnumerator _GetAudioClip(string url, System.Action<AudioClip> actionResult, AudioType audioType = AudioType.WAV)
    {

        using (UnityWebRequest www = new UnityWebRequest(url))
        {
            // audioType must match the stream's real encoding; the default WAV suits the files
            // LoadMusic produces.
            DownloadHandlerAudioClip downloadAudioClip = new DownloadHandlerAudioClip(url, audioType);
            www.downloadHandler = downloadAudioClip;
            yield return www.SendWebRequest();
            if (actionResult != null)
            {
                // The clip is read from the handler inside the using block, before the request is
                // disposed.
                actionResult(downloadAudioClip.audioClip);
            }
        }
    }
    /// <summary>
    /// 加载MP3文件 url格式请自行使用文件格式添加file://
    /// 也可以通过url路径转换为可写路径进行播放
    /// </summary>
    /// <param name="filepath"></param>
    /// <param name="actionResult"></param>
    private void LoadMusic(string filepath, string savepath, System.Action<AudioClip> actionResult)
    {
        // Conversion runs only when savepath is missing, so an existing file there is reused
        // as-is, even if it came from a different MP3.
        if (!File.Exists(savepath))
        {
            // The conversion is synchronous on the calling thread and blocks until the whole WAV
            // is written.
            using (FileStream sourceMp3 = File.Open(filepath, FileMode.Open))
            using (Mp3FileReader reader = new Mp3FileReader(sourceMp3))
            {
                // CreateWaveFile reads every frame through Mp3FileReader and writes PCM WAV, which
                // GetAudioClip then loads with its default AudioType.WAV.
                WaveFileWriter.CreateWaveFile(savepath, reader);
            }
        }
        // Goes through the singleton Instance rather than this, so the coroutine runs on that
        // instance.
        SingleFramework<MM_UnityWebRequest>.Instance.GetAudioClip(savepath, actionResult);
    }

    /// <summary>
    /// 上传表单数据
    /// 可以 上传 文件数据  文本数据 方式为POST
    /// </summary>
    /// <param name="serverURL">上传路径</param>
    /// <param name="lstformData">数据对象必须RestClient.CreateFormData()等函数构建类型数据使用</param>
    /// <param name="actionResult">回调,返回结果</param>
    public void Post(string serverURL, List<IMultipartFormSection> lstformData, System.Action<UnityWebRequest> actionResult)
    {
        StartCoroutine(_Post(serverURL, lstformData, actionResult));
    }
    private IEnumerator _Post(string serverURL, List<IMultipartFormSection> lstformData, System.Action<UnityWebRequest> actionResult)
    {

        // Passing a section list makes Unity build a multipart/form-data body with a generated
        // boundary.
        UnityWebRequest www = UnityWebRequest.Post(serverURL, lstformData);

        yield return www.SendWebRequest();
        if (actionResult != null)
        {
            actionResult(www);
        }
        // Disposed right after the callback, so the response must be read inside it.
        www.Dispose();
    }

    /// <summary>
    /// 上传文字表单信息(字符转二进制) 不能上传文件类型数据
    /// </summary>
    /// <param name="serverURL"></param>
    /// <param name="stringData">字符串</param>
    /// <param name="actionResult"></param>
    public void Post(string serverURL, string stringData, System.Action<UnityWebRequest> actionResult)
    {
        StartCoroutine(_Post(serverURL, stringData, actionResult));
    }
    private IEnumerator _Post(string serverURL, string stringData, System.Action<UnityWebRequest> actionResult)
    {
        UnityWebRequest www = new UnityWebRequest(serverURL, "POST");
        // The string is sent as UTF-8 bytes; for example {"a":1} becomes 7 bytes.
        www.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(stringData));
        www.downloadHandler = new DownloadHandlerBuffer();
        // The header is always application/json whatever stringData holds, so a server will parse
        // the body as JSON.
        www.SetRequestHeader("Content-Type", "application/json");
        yield return www.SendWebRequest();
        if (actionResult != null)
        {
            actionResult(www);
        }
        www.Dispose();
    }

    /// <summary>
    /// 强大的表单请求 可以执行所有网络请求，卓越，专业！自主创建表单，采用form提交数据
    /// </summary>
    /// <param name="serverURL">上传路径</param>
    /// <param name="wwwForm">添加一个字符串表单数据作为表单发布或使用 AddBinaryData 添加二进制数据作为表单。</param>
    /// <param name="actionResult">回调,返回结果</param>
    public void Post(string serverURL, WWWForm wwwForm, System.Action<UnityWebRequest> actionResult)
    {
        StartCoroutine(_Post(serverURL, wwwForm, actionResult));
    }
    private IEnumerator _Post(string serverURL, WWWForm wwwForm, System.Action<UnityWebRequest> actionResult)
    {

        // WWWForm is sent as url-encoded fields, or as multipart once binary data has been added
        // to it.
        UnityWebRequest www = UnityWebRequest.Post(serverURL, wwwForm);

        yield return www.SendWebRequest();

        if (actionResult != null)
        {
            actionResult(www);
        }
        www.Dispose();
    }

    /// <summary>
    /// 通过PUT方式上传文件，contentBytes传文件byte[]
    /// </summary>
    /// <param name="url"></param>
    /// <param name="contentBytes"></param>
    /// <param name="actionResult"></param>
    /// <returns></returns>
    public void UploadByPut(string url, byte[] contentBytes, System.Action<bool> actionResult)
    {
        // Passes string.Empty as contentType, which overrides the iterator's
        // application/octet-stream default.
        StartCoroutine(_UploadByPut(url, contentBytes, actionResult, string.Empty));
    }
    private IEnumerator _UploadByPut(string url, byte[] contentBytes, System.Action<bool> actionResult, string contentType = "application/octet-stream")
    {

        bool isFinish = false;

        // No downloadHandler is attached, so only the status decides the outcome and the response
        // body is not kept.
        UnityWebRequest www = new UnityWebRequest(url, "PUT");

        UploadHandler uploadHandler = new UploadHandlerRaw(contentBytes);
        uploadHandler.contentType = contentType;
        www.uploadHandler = uploadHandler;

        yield return www.SendWebRequest();

        // isFinish stays true only when neither error flag is set; for example a 200 gives true,
        // while a 403 sets isHttpError and gives false.
        isFinish = true;
        if (www.isNetworkError || www.isHttpError)
        {
            isFinish = false;
        }

        if (actionResult != null)
        {
            actionResult(isFinish);
        }
        www.Dispose();
    }
}
