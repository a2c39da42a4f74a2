using UnityEngine;
using System;
using System.IO;
using System.Text;

public class LogHelper
{
    /// <summary>
    /// Loging路径
    /// </summary>
    public static string path = (Application.isMobilePlatform ? Application.persistentDataPath : Application.dataPath) + "/LogFile.txt";

    /// <summary>
    /// 日志的开关 - 如果开启，则可以输出出来
    /// </summary>
    public static bool EnableLog = true;

    /// <summary>
    /// 是否将log写入文件路径下
    /// </summary>
    public static bool isWriteLog = true;//可以设置为false

    #region 输出的语句们
    /// <summary>
    /// info
    /// </summary>
    /// <param name="message"></param>
    public static void Log(object message)
    {
        Log(message, null);
    }

    /// <summary>
    /// info
    /// </summary>
    /// <param name="message"></param>
    /// <param name="context"></param>
    public static void Log(object message, UnityEngine.Object context)
    {
        // EnableLog gates only console output. File writing is controlled separately by
        // isWriteLog.
        if (EnableLog)
        {
            UnityEngine.Debug.Log(message, context);
        }
        #region 写入文件中
        if (isWriteLog)
        {
            WriteLog(message);
        }
        #endregion
    }


    /// <summary>
    /// error
    /// </summary>
    /// <param name="message"></param>
    public static void LogError(object message)
    {
        LogError(message, null);
    }

    /// <summary>
    /// error
    /// </summary>
    /// <param name="message"></param>
    /// <param name="context"></param>
    public static void LogError(object message, UnityEngine.Object context)
    {
        if (EnableLog)
        {
            UnityEngine.Debug.LogError(message, context);
        }
        #region 写入文件中
        if (isWriteLog)
        {
            WriteLog(message);
        }
        #endregion
    }

    /// <summary>
    /// warn
    /// </summary>
    /// <param name="message"></param>
    public static void LogWarning(object message)
    {
        LogWarning(message, null);
    }

    /// <summary>
    /// warn
    /// </summary>
    /// <param name="message"></param>
    /// <param name="context"></param>
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        if (EnableLog)
        {
            UnityEngine.Debug.LogWarning(message, context);
        }
        #region 写入文件中
        if (isWriteLog)
        {
            WriteLog(message);
        }
        #endregion
    }

    /// <summary>
    /// exception
    /// </summary>
    /// <param name="exception"></param>
    public static void Exception(Exception exception)
    {
        Exception(exception, null);
    }

    /// <summary>
    /// exception
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="context"></param>
    public static void Exception(Exception exception, UnityEngine.Object context)
    {

        // Exceptions always go to the console, whatever EnableLog says.
        UnityEngine.Debug.LogException(exception, context);
        #region 写入文件中
        if (isWriteLog)
        {
            WriteLog(exception);
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 写日志到磁盘上
    /// </summary>
    /// <param name="str"></param>
    public static void WriteLog(object str)
    {
        // A string literal is interned, so every WriteLog call locks the same object and appends
        // are serialized across threads.
        lock ("WriteLog")
        {
            // The file is opened and closed for each message. FileMode.Append creates it if it is
            // missing.
            using (FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write))
            {
                // A null message is written as "Null". Each entry is UTF-8 with no BOM and ends in "\n".
                byte[] content = Encoding.UTF8.GetBytes((str == null ? "Null" : str.ToString()) + "\n");
                fs.Write(content, 0, content.Length);
            }
        }
    }

}
