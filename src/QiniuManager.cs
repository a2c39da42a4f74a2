/*
 * Uploads byte data to Qiniu cloud storage through a lazily created singleton. Construction
 * installs the LitJson-based serializers into the Qiniu JSON helper and selects the East China
 * zone before any upload. UploadData shows a waiting tip, signs a one-hour upload token scoped to
 * the target key, uploads synchronously, hides the tip and passes the HTTP status code to the
 * callback.
 */
using Qiniu.Common;
using Qiniu.IO;
using Qiniu.IO.Model;
using Qiniu.JSON;
using Qiniu.Http;
using Qiniu.Util;
using UnityEngine;

public class QiniuManager
{
    public static QiniuManager m_Instance; //定义一个QiniuManager属性,方便访问QiniuManager对象.
    #region Private Fields

    private const string AK = "YOUR_ACCESS_KEY";

    private const string SK = "YOUR_SECRET_KEY";

    private const string Bucket = "your-bucket-name";
    #endregion
    /// <summary>
    /// 实例化QiniuManager对象.
    /// </summary>
    private QiniuManager()
    {

        JsonHelper.JsonSerializer = new AnotherJsonSerializer();
        JsonHelper.JsonDeserializer = new AnotherJsonDeserializer();
        //不同平台上传公共参数设置;
        Config.SetZone(ZoneID.CN_East, false);
    }

    /// <summary>
    /// 返回一个QiniuManager类型的实例,如果没有,创建一个返回.
    /// </summary>
    public static QiniuManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new QiniuManager();
            }
            return m_Instance;
        }
    }

    #region Public Methods

    public void UploadData(byte[] data, string fileName, System.Action<int> callAction)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...", null);//显示
        Mac mac = new Mac(AK, SK);
        //信息（http://developer.qiniu.com/article/developer/security/put-policy.html）
        PutPolicy putPolicy = new PutPolicy();
        // A bucket:key scope limits the token to this one file name.
        putPolicy.Scope = Bucket + ":" + fileName;
        // Qiniu fills in the $(...) variables, so the upload response echoes the key, hash, size,
        // bucket and the x:name custom variable.
        putPolicy.ReturnBody = "{\"key\":\"$(key)\",\"hash\":\"$(etag)\",\"fsiz\":$(fsize),\"bucket\":\"$(bucket)\",\"name\":\"$(x:name)\"}";
        putPolicy.SetExpires(3600);
        string jstr = putPolicy.ToJsonString();
        string token = Auth.CreateUploadToken(mac, jstr);

        FormUploader fu = new FormUploader(true);
        HttpResult result = fu.UploadData(data, fileName, token);
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        callAction(result.Code);
        data = null;
    }

    #endregion
}
