/*
 * Keeps persisted values as one file per key under a cache_playerprefs folder in Unity's
 * persistent data path. Init creates that folder. Each Set and Get method first validates the key,
 * then prefixes it with the folder path. It then passes string or generic object content, with
 * UTF-8 encoding, to Func_FileHelper.
 */
using System;
using System.Text;
using System.IO;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// 各端持久化playerpref存储
/// </summary>
public class C_PlayerPrefs :SingleFramework<C_PlayerPrefs> 
{

    /// <summary>
    /// 前缀键(偷个懒，不想在每个readwrite方法里做拼接...)
    /// </summary>
    private const string prefixKey = "/cache_playerprefs/";
    /// <summary>
    /// 默认编码格式
    /// </summary>
    private static Encoding defaultEncoding = Encoding.UTF8;
    
    /// <summary>
    /// 配置文件的初始化
    /// </summary>
    public override void Init()
    {
        InitInfo();
    }

    /// <summary>
    /// 初始化子类重写的私有方法
    /// </summary>
    public void InitInfo()
    {
        //1.4.6_更新:创建playerPref路径文件夹...
        string dir_path = Application.persistentDataPath + "//cache_playerprefs/";
        // CreateDirectory runs only when the folder is missing, so repeated Init calls are
        // harmless. CreateDirectory also builds any missing parent folders.
        if (!Directory.Exists(dir_path)) {
            Directory.CreateDirectory(dir_path);
        }
    }

    /// <summary>
    /// 验证key是否合法
    /// </summary>
    /// <param name="inputKey"></param>
    /// <returns></returns>
    static bool CheckKeyIsLegitimate(string inputKey)
    {
        //得出验证结果。
        if (Regex.IsMatch(inputKey, @"[\\/:*?""<>|,]+"))
        {
            // Keys become file names, so slashes, colons, wildcards, quotes, angle brackets, pipes
            // and commas are rejected by throwing. A null key makes Regex.IsMatch throw
            // ArgumentNullException instead.
            throw new Exception("C_PlayerPrefs的键不允许非法字符...");
        }
        // The method never returns false. It either returns true or throws, so a caller's check
        // always passes whenever it returns at all.
        return true;
    }

    /// <summary>
    /// 写string数据
    /// </summary>
    /// <param name="key">文件名</param>
    /// <param name="content">写入的内容</param>
    public void SetString(string key, string content)
    {
        if (CheckKeyIsLegitimate(key) == true)
        {
            // For key level_1 this gives /cache_playerprefs/level_1, which is the folder created
            // in InitInfo with the key as the file name. FileMode.OpenOrCreate opens an existing
            // file or creates a new one.
            string path = prefixKey + key;
            //1.6.0更新:如果没有指定fileMode，则会出现也许有线程会程序会出现空指针报错...(看来跟现场，而非进程有关系)
            Func_FileHelper.WriteToPersistentDataPath(content, path, FileMode.OpenOrCreate, defaultEncoding);
        }
    }

    /// <summary>
    /// 写Json字符串
    /// </summary>
    /// <param name="key"></param>
    /// <param name="content"></param>
    /// <typeparam name="T"></typeparam>
    public void SetTObject<T>(string key, T content)
    {
        //1.2.1增加非法验证...
        if (CheckKeyIsLegitimate(key) == true)
        {
            // Uses the same path scheme as SetString, but hands the content to the helper's typed
            // writer instead of passing it as a string.
            string path = prefixKey + key;
            //1.6.0更新:如果没有指定fileMode，则会出现也许有线程会程序会出现空指针报错...(看来跟现场，而非进程有关系)
            Func_FileHelper.Write_T_ToPersistentDataPath<T>(content, path, FileMode.OpenOrCreate, defaultEncoding);
        }
    }

    /// <summary>
    /// 读取string类型数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetString(string key)
    {
        // The empty default is always replaced, because the key check either passes or throws, so
        // the returned value is whatever the helper reads.
        string Result = string.Empty;
        if (CheckKeyIsLegitimate(key))
        {
            string path = prefixKey + key;
            Result = Func_FileHelper.ReadFromPersistentDataPath(path, defaultEncoding);
        }
        return Result;
    }

    /// <summary>
    /// 读取键值对T
    /// </summary>
    /// <param name="key"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T GetTObject<T>(string key)
    {
        // default(T) is null for reference types and zero-like for value types. As in GetString,
        // it is replaced by the helper's result whenever the key check returns.
        T Result = default(T);
        if (CheckKeyIsLegitimate(key))
        {
            string path = prefixKey + key;
            Result = Func_FileHelper.Read_T_FromPersistentDataPath<T>(path, defaultEncoding);
        }
        return Result;
    }

}
