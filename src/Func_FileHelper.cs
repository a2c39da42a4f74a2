/*
 * Static helpers for file-system work. They cover a recursive file collector filtered by
 * '|'-separated extension and directory lists, duplicate-name detection built on it, path
 * trimming, plain-text read and write that swallow exceptions, and Unity persistent-data-path
 * storage with LitJson serialization layered over the raw text calls. GetRepeatFiles runs
 * GetAllFiles with recursion on and no directory exclusion. The typed JSON pair goes through the
 * raw persistent-data-path pair, so data written with Write_T_ToPersistentDataPath is read back
 * with Read_T_FromPersistentDataPath using the same relative path and encoding.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 文件操作的一些功能函数集合
/// </summary>
public class Func_FileHelper
{
    /// <summary>
    /// 获取此路径下所有的文件路径
    /// </summary>
    /// <param name="DirectoyPath">传入的文件夹的路径</param>
    /// <param name="lstSaveFiles">输出的文件列表</param>
    /// <param name="getAll">是否获取该路径下所有子路径下的文件</param>
    /// <param name="extension">如果设置，将会只获取具有该扩展名的文件们</param>
    /// <param name="excludeExtension">设置为非某些扩展名的文件，格式如: png|UITex|xml</param>
    /// <param name="excludeDirectory">设置 不寻找的路径 路径名中不能包含的部分 格式如: rawdata|rawdata/|\rawdata\</param>
    /// 
    public static void GetAllFiles(string DirectoyPath, List<string> lstSaveFiles, bool getAll, string extension, string excludeExtension, string excludeDirectory)
    {
        #region 排除路径的逻辑检测
        // Matching is a case-insensitive substring test on the whole path, so an entry "raw" also
        // skips "Art/rawdata2". A match returns before anything is listed, which also skips every
        // subfolder below it. An empty excludeDirectory splits into one empty entry, which the
        // empty check ignores, but a null one throws here.
        string[] aimexcludedirectoy = excludeDirectory.Split('|');//排除开的路径数组
        ///查询路径若含有 不让寻找的路径 则返回空值
        for (int i = 0; i < aimexcludedirectoy.Length; i++)
        {
            if (aimexcludedirectoy[i] != string.Empty
            && DirectoyPath.ToLower().Contains(aimexcludedirectoy[i].ToLower()))
            {
                return;
            }
        }
        #endregion
        #region 主体逻辑
        // Directory.GetFiles lists only this level, and subfolders are handled by the recursion at
        // the end. Both extension and excludeExtension are split unconditionally, so neither may
        // be null.
        string[] files = Directory.GetFiles(DirectoyPath);
        string[] aimexcludeextensions = excludeExtension.Split('|');//排除的后缀名统一
        string[] aimextensions = extension.Split('|');//有效的后缀名统一
        for (int i = 0; i < files.Length; i++)
        {
            bool isSave = true;
            #region 如果后缀名是要排除的后缀，则不进行保存
            for (int j = 0; j < aimexcludeextensions.Length; j++)
            {
                // Entries are written without the dot. The entry is lowercased but the file's
                // extension is not, so "png" excludes "a.png" and not "a.PNG".
                if (aimexcludeextensions[j] != string.Empty
                && Path.GetExtension(files[i]) == "."+aimexcludeextensions[j].ToLower())
                {
                    isSave = false;
                    break;
                }
            }
            #endregion
            if (!isSave)
            {
                continue;
            }
            #region 检测后缀名是否有效，有效，则进行保存
            // This comparison uses each entry exactly as given, case included. Clearing isSave
            // after a match keeps the no-filter branch below from adding the same file a second
            // time.
            for (int j = 0; j < aimextensions.Length; j++)
            {
                if (Path.GetExtension(files[i])== "."+aimextensions[j])
                {
                    lstSaveFiles.Add(files[i]);
                    isSave = false;
                    break;
                }
            }
            #endregion
            #region 如果后缀名是没有设置限定，就进行保存
            // When extension is empty, every file that passed the exclusion check is kept. When it
            // is non-empty, a file matching no entry is dropped because neither branch adds it.
            if (string.IsNullOrEmpty(extension) && isSave)
            {
                lstSaveFiles.Add(files[i]);
            }
            #endregion
        }

        // 获取所有子文件夹中的文件
        if (getAll)
        {
            string[] directory = Directory.GetDirectories(DirectoyPath);

            for (int i = 0; i < directory.Length; i++)
            {
                // The same filters and list are passed down, so excluded directory names are
                // tested again at every level and results append in depth-first order.
                GetAllFiles(directory[i], lstSaveFiles, getAll, extension, excludeExtension, excludeDirectory);
            }
        }
        #endregion
    }

    /// <summary>
    /// 获取该目录下具有相同文件名的文件们（含扩展名后缀）
    /// </summary>
    /// <param name="DirectoyPath"></param>
    /// <param name="lstSaveFiles"></param>
    /// 设置为非某些扩展名的文件获取 格式如: png|UITex|xml
    /// <returns></returns>
    public static Dictionary<string, string> GetRepeatFiles(string DirectoyPath, List<string> lstSaveFiles,string extension,string excludeExtension)
    {
        // The caller's list is emptied and refilled with every matching file under the folder, so
        // on return it holds the full scan, not only the duplicates.
        lstSaveFiles.Clear();

        ///清除所有的文件，并获取所有的该目录下所有的指定后缀的文件们
        GetAllFiles(DirectoyPath, lstSaveFiles, true, extension, excludeExtension, string.Empty);
        
        Dictionary<string, string> selectDic = new Dictionary<string, string>();        //暂时存储文件夹中的所有字典
        Dictionary<string, string> repeatDic = new Dictionary<string, string>();
        for (int i = 0; i < lstSaveFiles.Count; i++)
        {
            // Names are compared with the dictionary's default ordinal, case-sensitive comparer on
            // the file name including extension, so "A.png" and "a.png" are not treated as
            // repeats.
            if (!selectDic.ContainsKey(Path.GetFileName(lstSaveFiles[i])))
            {
                selectDic.Add(Path.GetFileName(lstSaveFiles[i]), lstSaveFiles[i]);
            }
            else
            {
                string tempStr = Path.GetFileName(lstSaveFiles[i]);
                if (!repeatDic.ContainsKey(tempStr))
                {
                    ///将之前的同名文件进行保存
                    repeatDic.Add(tempStr, selectDic[tempStr]);
                }
                // The first copy is stored under its bare name, and each later copy under the
                // first copy's full path plus "." plus a new GUID, so keys stay unique for three
                // or more copies. For a/x.png, b/x.png and c/x.png the result is x.png→a/x.png,
                // a/x.png.<guid1>→b/x.png and a/x.png.<guid2>→c/x.png.
                repeatDic.Add(selectDic[Path.GetFileName(lstSaveFiles[i])] + "." + System.Guid.NewGuid().ToString(), lstSaveFiles[i]);
            }
        }
        return repeatDic;
    }

    /// <summary>
    /// 获取一个文件的相对路径，当传入的顶层路径 在此路径下，直接返回顶层路径，
    ///否则返回来 截取后 ；的final相对路径
    /// </summary>
    /// <param name="allPath"></param>
    /// <param name="relativePathTop"></param> 相对路径的最外部路径
    /// <returns></returns>
    public static string GetRelativePath(string allPath,string relativePathTop)
    {
        //检测是否分割还是结果是不包含 相对路径的顶级路径 则直接返回
        int aim = allPath.IndexOf(relativePathTop);
        // IndexOf finds the first occurrence with culture-sensitive comparison, and the result
        // starts with relativePathTop itself. For example, "C:/proj/Assets/a.png" with "Assets"
        // gives "Assets/a.png". An empty relativePathTop matches at 0 and returns the whole path.
        if (aim < 0)
        {
            return allPath;
        }
        return allPath.Substring(aim);
    }


    #region 解析Json 已经UTF-8数据转化
    /// <summary>
    /// 检测这个路径是否存在 是否有文件存在 (这个本质上也是个文件夹的)
    /// </summary>
    /// <param name="filePath"></param>路径
    /// <returns></returns>
    public static bool CheckIsExist(string filePath)
    {
        // Only File.Exists is tested, so an existing directory returns false; IsDirectoryAndExists
        // covers folders.
        if (File.Exists(filePath))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 向文件中写入文本
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public static int WrittingText2File(string filePath,string content)
    {
        int result = 0;
        try
        {
            // Encoding.Default varies with the runtime and system, and ReadingTextFromFile uses
            // the same encoding to read the file back. A return of 0 means the text was written,
            // and any exception becomes -1 instead of propagating.
            File.WriteAllText(filePath, content, Encoding.Default);
        }
        catch (Exception)
        {
            result = -1;
        }
        

        return result;

    }
    /// <summary>
    /// 读取文件中的文本
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static string ReadingTextFromFile(string filePath)
    {
        string result = string.Empty;
        try
        {
           // A missing or unreadable file yields an empty string, the same as an empty file.
           result= File.ReadAllText(filePath, Encoding.Default);
        }
        catch (Exception)
        {
        }       
        return result;
    }
    /// <summary>
    /// 检测文件的扩展名是否是XXX
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="extension"></param> 扩展名
    /// <returns></returns>
    public static bool CheckExtension(string filePath,string extension)
    {
        var tempExtension= Path.GetExtension(filePath);
        // The comparison is exact, so extension needs the leading dot and matching case. ".png"
        // matches "a.png", but "png" and ".PNG" do not.
        if (tempExtension == extension)
        {
            return true;//表示该文件就是该扩展名的文件
        }
        return false;//不是该文件
    }
    /// <summary>
    /// 是否是一个文件夹 同时检测这个文件夹是否存在
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool IsDirectoryAndExists(string path)
    {
        if (Directory.Exists(path))
        {
            return true;
        }
        return false;
    }

    public static string DealFilePath2Assets(string filePath)
    {
        // Empty pieces are dropped, so temp[1] is the text between the first and second "Assets".
        // "C:/proj/Assets/Art/a.png" gives "Assets/Art/a.png", while a path that begins with
        // "Assets" and has no later occurrence comes back unchanged.
        string[] temp = filePath.Split(new string[] { "Assets" }, StringSplitOptions.RemoveEmptyEntries);
        if (temp.Length>1)
        {
            return "Assets" + temp[1];
        }
        return filePath;
    }


    public static string ReadFromPersistentDataPath(string path, Encoding encoding)
    {
        // path is relative to persistentDataPath, and a missing file returns an empty string
        // instead of throwing.
        string fullPath = UnityEngine.Application.persistentDataPath + "/" + path;
        if (!File.Exists(fullPath))
        {
            return string.Empty;
        }
        else
        {
            using (var stringReader = new StreamReader(fullPath, encoding))
            {
                return stringReader.ReadToEnd();
            }
        }
    }

    public static void WriteToPersistentDataPath(string content, string path, FileMode fileMode, Encoding encoding)
    {
        string fullPath = UnityEngine.Application.persistentDataPath + "/" + path;

        // fileMode decides what happens to old content. Create replaces the file, Append adds to
        // its end, and OpenOrCreate leaves any old bytes past the new text's length in place.
        FileStream fileStream = new FileStream(fullPath, fileMode);
        StreamWriter streamWriter = new StreamWriter(fileStream, encoding);

        // encoding round-trips the text, so characters it cannot represent get replaced, and
        // writes the bytes on disk, as ReadFromPersistentDataPath reads them back.
        byte[] bytes = encoding.GetBytes(content);
        var chars = encoding.GetChars(bytes);


        streamWriter.Write(chars, 0, chars.Length);
        streamWriter.Close();
        streamWriter.Dispose();
    }

    public static T Read_T_FromPersistentDataPath<T>(string path, Encoding encoding)
    {
        T result = default(T);
        // The text comes from ReadFromPersistentDataPath, so a missing file reaches JsonMapper as
        // an empty string.
        result = JsonMapper.ToObject<T>(ReadFromPersistentDataPath(path, encoding));
        return result;
    }

    public static void Write_T_ToPersistentDataPath<T>(T content, string path, FileMode fileMode, Encoding encoding)
    {
        // The value is serialized with LitJson's default mapping, so Read_T_FromPersistentDataPath
        // restores it only if JsonMapper can map the type both ways.
        string json = JsonMapper.ToJson(content);
        WriteToPersistentDataPath(json, path, fileMode, encoding);
    }
    #endregion
}
